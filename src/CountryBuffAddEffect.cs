/*
 * A buff-add effect. It waits one second, then gives its response to CountryFightMain and asks it
 * to remove this effect. Setting IsDel to true asks for removal at once.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 显示添加Buff效果
/// </summary>
public class CountryBuffAddEffect : MonoBehaviour
{
    public CountryFightMain FightMain { get; set; }

    public ClanFightPlayerBuffResponse Response { get; set; }

    // 效果播完，Buff 进入列表
    private void Start()
    {
        Invoke("EndEffect", 1f);
    }

    private void EndEffect()
    {
        FightMain.BuffResponse2 = Response;
        FightMain.DelBuffEffect(this);
    }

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
