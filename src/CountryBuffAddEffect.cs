using UnityEngine;
using com.think.messages;

/// <summary>
/// 显示添加Buff效果
/// </summary>
public class CountryBuffAddEffect : MonoBehaviour
{
    public CountryFightMain FightMain { get; set; }

    public ClanFightPlayerBuffResponse Response { get; set; }

    public bool IsDel
    {
        set
        {
            if (value && FightMain != null)
            {
                FightMain.DelBuffEffect(this);
            }
        }
    }
}
