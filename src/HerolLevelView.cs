/*
 * Holds the boss dungeon general list and a single general response.
 */
using com.think.messages;

/// <summary>
/// 英雄关卡介绍界面。
/// </summary>
public class HerolLevelView : SceneViewer
{
    public BossDungeonGeneralListResponse BossDungeonListResponse { get; set; }

    public BossDungeonGeneralResponse BossDungeonResponse { get; set; }
}
