/*
 * Holds a player fight response and a FightResultOperationScript reference named MPatrnt.
 */
using com.think.messages;
using UnityEngine;

/// <summary>
/// 战斗结果的物品面板（预制 Param.FIGHT_RESULT_ITEM）。
/// </summary>
public class FightResultItem : MonoBehaviour
{
    public FightResultOperationScript MPatrnt { get; set; }

    public PlayerFightResponse Response { get; set; }
}
