/*
 * A scene view that holds the server list response and has no logic.
 */
using com.think.messages;

/// <summary>
/// 角色列表界面（已登录过的服务器）。
/// </summary>
public class PlayerListView : SceneViewer
{
    public ServerListResponse Response { get; set; }
}
