/*
 * Holds the kings fight response for the history screen.
 */
using com.think.messages;

/// <summary>
/// 王者争霸历史界面。
/// </summary>
public class KingHistoryViewScript : SceneViewer
{
    public KingsFightResponse Response { get; set; }
}
