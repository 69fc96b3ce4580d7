/*
 * Builds one FightRaidersPlayerInfos entry per strategy under the grid, then flags the grid to lay
 * itself out on its next update. Entries from earlier assignments are not cleared, so each
 * assignment adds to what is already shown.
 */
using System.Collections.Generic;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 战败后展示的战斗攻略：打过这一战的其他玩家（FightRaidersPlayerInfos，预制 Param.FIGHT_RESULT_RAIDERS）。
/// </summary>
public class FightRaiders : MonoBehaviour
{
    public UIGrid grid;
    public GameObject prefabPlayer;

    public List<FightStrategyResponse> ListFightStrategy
    {
        set
        {
            foreach (FightStrategyResponse strategy in value)
            {
                Utils.getInst(grid.gameObject, prefabPlayer).GetComponent<FightRaidersPlayerInfos>().Response = strategy;
            }
            grid.repositionNow = true;
        }
    }
}
