/*
 * Holds the last dungeon fight response assigned to this screen.
 */
using com.think.messages;

/// <summary>
/// 副本扫荡（自动战斗）界面。
/// </summary>
public class DungeonAutoFightViewScript : SceneViewer
{
    public DungeonFightResponse FResponse { get; set; }
}
