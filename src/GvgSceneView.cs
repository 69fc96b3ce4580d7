/*
 * Holds the object, fight and action responses for the legion battle.
 */
using com.think.messages;

/// <summary>
/// 军团战界面。
/// </summary>
public class GvgSceneView : SceneViewer
{
    public GVGObjectResponse ObjectResponse { get; set; }

    public GVGFightResponse FightResponse { get; set; }

    public GVGActionResponse ActionResponse { get; set; }
}
