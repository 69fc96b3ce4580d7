/*
 * Arena screen. On start it requests the ranking. Assigning the response rebuilds both grids, one
 * row per opponent and one row per fight log, and then lays each grid out again.
 */
using UnityEngine;
using com.think.io;
using com.think.messages;

/// <summary>
/// 竞技场：对手列表（ArenaPlayerInfoScript）和战报（ArenaFightInfoScript）。
/// </summary>
public class ArenaViewScript : SceneViewer
{
    public UIGrid gridPlayer;
    public GameObject prefabPlayer;
    public UIGrid gridFightLog;
    public GameObject prefabFightLog;

    public RankingResponse Response
    {
        set
        {
            // Old rows are removed first, so a new response replaces the lists instead of adding
            // to them.
            Clear(gridPlayer.transform);
            Clear(gridFightLog.transform);
            // A null list leaves that grid empty instead of failing.
            if (value.PlayerList != null)
            {
                foreach (PlayerInfoResponse p in value.PlayerList)
                {
                    GameObject o = Utils.getInst(gridPlayer.gameObject, prefabPlayer);
                    o.GetComponent<ArenaPlayerInfoScript>().SetPlayerInfo(p, Color.white);
                }
            }
            if (value.FightLogList != null)
            {
                foreach (RankingFightLogResponse log in value.FightLogList)
                {
                    GameObject o = Utils.getInst(gridFightLog.gameObject, prefabFightLog);
                    o.GetComponent<ArenaFightInfoScript>().Response = log;
                }
            }
            // Setting repositionNow makes the grid lay out its new children on its next update.
            gridPlayer.repositionNow = true;
            gridFightLog.repositionNow = true;
        }
    }

    private void Clear(Transform parent)
    {
        // Destroying children while iterating works because Destroy only takes effect at the end
        // of the frame.
        foreach (Transform child in parent)
        {
            Destroy(child.gameObject);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        RequestWrapper rw;
        RequestFactory.GetRankingRequest(out rw, 0, 0, 0);
        QueueCache.instance.sendRequest(rw, true);
    }
}
