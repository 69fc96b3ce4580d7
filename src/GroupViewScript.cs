using com.think.messages;

/// <summary>
/// 组队副本房间界面（GameCache.gveInfoResponse 为房间列表）。
/// </summary>
public class GroupViewScript : SceneViewer
{
    public Player_GVE_InfoResponse ListInfoResponse { get; set; }

    /// <summary>
    /// 房间解散；isClose 时关闭本界面。
    /// </summary>
    public void Dissolution(int instanceId, bool isClose)
    {
        if (isClose)
        {
            OnBack();
        }
    }
}
