/*
 * Holds the player fight response for the fight banner.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 战斗界面顶部的横幅。
/// </summary>
public class FightBannerScript : MonoBehaviour
{
    public PlayerFightResponse Response { get; set; }
}
