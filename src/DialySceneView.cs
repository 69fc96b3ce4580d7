/*
 * A screen holder for the last ActiveDegreeResponse assigned to it.
 */
using com.think.messages;

/// <summary>
/// 每日活跃度界面。
/// </summary>
public class DialySceneView : SceneViewer
{
    public ActiveDegreeResponse Response { get; set; }
}
