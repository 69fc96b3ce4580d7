/*
 * Shows one server entry in a list. Setting Response fills the name, the state label and its
 * color, and the new-server badge. Clicking the entry enters that server, except in state 0, which
 * is ignored. A server where the player has a role sends GetServerRequest(1, ...), while one
 * without a role opens the role-creation scene. In both cases the parent list then closes through
 * mParnt.OnBack.
 */
using UnityEngine;
using com.think.messages;

public class ServerItemInfoScript : MonoBehaviour {
    public UILabel labelServerName;
    public UILabel labelServerState;
    public UISprite spriteTuiJian;
    public ServerViewScript mParnt { get; set; }

    private ServerResponse response;
    
    public ServerResponse Response {
        get {
            return response;
        }
        set {
            response = value;
            this.Init();
        }
    }
    /// <summary>
    /// Indexed by response.State, so State must be between 0 and 3.
    /// </summary>
    private string[] serverStater = new string[] { "维护", "通畅", "良好", "爆满" };

    private void Init() {
        this.labelServerName.text = response.Server_name;
        BoxCollider bc=NGUITools.AddWidgetCollider(labelServerName.gameObject);
        bc.enabled = false;
        this.labelServerState.text = this.serverStater[response.State];
        this.labelServerState.color = Color_.GetServerState(response.State);
        Utils.SetActive(spriteTuiJian.gameObject, response.IsNewServer);
    }

    // 发送
    private void OnSend() {

        if (response != null && response.State != 0) {

            if(SceneManager.Instance.versionController.isMustUpdateApk())
            {
                SceneManager.Instance.versionController.openVersionDialog();
                return;
            }

            // The server id cached here is what CreatePlayerViewScript.OnCreatePlayer and
            // ServerViewScript read back from GameCache.server_id.
            GameCache.sResponse = response;
            GameCache.server_id = response.Server_id;
            if (response.IsHasRole) {
                RequestFactory.GetServerRequest(1, response.Server_id, "0", 0, 0);
            } else {
                SceneManager.Instance.loadScene(SceneID.SCENE_50113);
            }
            this.mParnt.OnBack();
        }        
    }
}
