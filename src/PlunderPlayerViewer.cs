/*
 * A player plunder map view that stores the map response, whether the map is the player's own, and
 * a cooldown; none of these drive any logic here.
 */
using com.think.messages;

/// <summary>
/// 玩家的掠夺地图（61083）：自己的或其他玩家的。
/// </summary>
public class PlunderPlayerViewer : SceneViewer
{
    private PlayerNewPlunderMapResponse response;

    /// <summary>
    /// 是否是自己的地图。
    /// </summary>
    public bool IsSelf { get; set; }

    /// <summary>
    /// 掠夺冷却时间（秒）。
    /// </summary>
    public int CdTime { get; set; }

    public PlayerNewPlunderMapResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
