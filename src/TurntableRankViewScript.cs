/*
 * Stores the turntable ranking list response for this viewer and returns it unchanged; nothing is
 * displayed here.
 */
using com.think.messages;

/// <summary>
/// 转盘排行。
/// </summary>
public class TurntableRankViewScript : SceneViewer
{
    private TurnplateRankingListResponse response;

    public TurnplateRankingListResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
