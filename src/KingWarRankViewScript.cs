/*
 * Holds the kings fight response for the ranking screen.
 */
using com.think.messages;

/// <summary>
/// 王者争霸排名界面。
/// </summary>
public class KingWarRankViewScript : SceneViewer
{
    public KingsFightResponse Response { get; set; }
}
