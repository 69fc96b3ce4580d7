/*
 * A server panel that shows the last server's name and coloured state. OnEnter stores the server
 * in GameCache, then requests entry when it has a role or loads SCENE_50113 when it has none.
 * OnServerList opens the server list.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 登录界面上的服务器面板（1021）：上次登录的服务器，进入游戏或选择其他服务器。
/// </summary>
public class ServerScript : LoginManagerScript
{
    public UILabel labelServerName;
    public UILabel labelServerState;

    private ServerResponse response;
    private string[] serverStater = new string[] { "维护", "通畅", "良好", "爆满" };

    public ServerResponse SResponse
    {
        get { return response; }
        set
        {
            response = value;
            labelServerName.text = response.Server_name;
            // State indexes serverStater, so 2 gives the third label; an out-of-range state leaves
            // the label text and colour unchanged.
            if (response.State >= 0 && response.State < serverStater.Length)
            {
                labelServerState.text = serverStater[response.State];
                labelServerState.color = Color_.GetServerState(response.State);
            }
        }
    }

    // 进入游戏
    private void OnEnter()
    {
        // State 0 matches the first label, so such a server cannot be entered.
        if (response == null || response.State == 0)
        {
            return;
        }
        GameCache.sResponse = response;
        GameCache.server_id = response.Server_id;
        if (response.IsHasRole)
        {
            RequestFactory.GetServerRequest(1, response.Server_id, "0", 0, 0);
        }
        else
        {
            SceneManager.Instance.loadScene(SceneID.SCENE_50113);
        }
    }

    // 选择服务器
    private void OnServerList()
    {
        SceneManager.Instance.loadScene(SceneID.ServerView);
    }
}
