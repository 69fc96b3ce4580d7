/*
 * Holds two ranking responses for a scene viewer: the full ranking response and the list for one
 * ranking type. Each is stored and returned unchanged, with no display work.
 */
using com.think.messages;

/// <summary>
/// 排行榜。
/// </summary>
public class StandingViewScript : SceneViewer
{
    private TopResponse response;
    private TopTypeResponse topResponse;

    public TopResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 一种排行的列表。
    /// </summary>
    public TopTypeResponse TopResponse
    {
        get { return topResponse; }
        set { topResponse = value; }
    }
}
