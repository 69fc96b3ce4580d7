/*
 * Holds the garrison plunder response shown on the victory panel.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 战斗胜利后的掠夺驻军面板（预制 Param.FIGHT_RESULT_PLUNDER）。
/// </summary>
public class FightPlunder : MonoBehaviour
{
    public PlunderGarrisonResponse Response { get; set; }
}
