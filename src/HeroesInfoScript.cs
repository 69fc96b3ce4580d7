/*
 * Shows one ranked player's name and level. The setter reads the response at once, so it must not
 * be null.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 强者榜上的一个玩家。
/// </summary>
public class HeroesInfoScript : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLvl;

    private PlayerInfoResponse response;

    public PlayerInfoResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            labelName.text = response.Name;
            labelLvl.text = response.Lvl.ToString();
        }
    }
}
