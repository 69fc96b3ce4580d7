/*
 * Holds the inherit response for this screen.
 */
using com.think.messages;

/// <summary>
/// 传承界面。
/// </summary>
public class InheritanceViewScript : SceneViewer
{
    public InheritResponse Response { get; set; }
}
