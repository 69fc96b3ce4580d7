/*
 * Holds the turntable response and the ranking list shown on the turntable. Each is stored and
 * returned unchanged, and neither accessor updates the display.
 */
using com.think.messages;

/// <summary>
/// 转盘。
/// </summary>
public class TurntableViewScript : SceneViewer
{
    private TurnplateResponse response;
    private TurnplateRankingListResponse rankListResponse;

    public TurnplateResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 转盘上显示的排行。
    /// </summary>
    public TurnplateRankingListResponse RankListResponse
    {
        get { return rankListResponse; }
        set { rankListResponse = value; }
    }
}
