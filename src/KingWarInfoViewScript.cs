/*
 * Holds the kings fight response for the status screen.
 */
using com.think.messages;

/// <summary>
/// 王者争霸战况界面。
/// </summary>
public class KingWarInfoViewScript : SceneViewer
{
    public KingsFightResponse Response { get; set; }
}
