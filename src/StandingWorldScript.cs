/*
 * Builds the world kill ranking. Assigning a response creates one row item under the grid for each
 * rank entry, then asks the grid to lay the rows out again.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 世界杀敌排行：每人一行（SkillNumItem）。
/// </summary>
public class StandingWorldScript : SceneViewer
{
    public UIGrid grid;
    public GameObject prefabItem;

    private KillNumRankListResponse response;

    public KillNumRankListResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            foreach (KillNumRankResponse rank in response.RankList)
            {
                GameObject o = Utils.getInst(grid.gameObject, prefabItem);
                o.GetComponent<SkillNumItem>().Response = rank;
            }
            // Setting repositionNow makes the grid arrange the new rows on its next update,
            // instead of leaving them at the local origin where Utils.getInst places them.
            grid.repositionNow = true;
        }
    }
}
