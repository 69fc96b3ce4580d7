/*
 * A plunder map view that only stores the plunder player response and a public cooldown that
 * defaults to 60.
 */
using com.think.messages;

/// <summary>
/// 掠夺地图（61081）：可掠夺的玩家。
/// </summary>
public class PlunderMapView : SceneViewer
{
    /// <summary>
    /// 掠夺冷却时间（秒），打开其他玩家的掠夺地图时使用。
    /// </summary>
    public int cdTime = 60;

    private NewPlunderPlayerResponse response;

    public NewPlunderPlayerResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
