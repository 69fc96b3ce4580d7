/*
 * Holds the dungeon map response and one dungeon model response.
 */
using com.think.messages;

/// <summary>
/// 副本具体信息界面。
/// </summary>
public class DungeonViewer : SceneViewer
{
    public DungeonMapResponse Response { get; set; }

    public DungeonModelResponse DungeonModelResponse { get; set; }
}
