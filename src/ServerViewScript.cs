/*
 * Runs the server selection scene. On start it sends a server-list request every 2 seconds until
 * Response is set. The setter stops the polling, passes the data to any child ServerListInfoScript
 * and schedules Init 0.9 seconds later. Init destroys the entries in all three tables, fills
 * tableNew with servers flagged IsNewServer and fills tableLast with the previously logged-in
 * servers. OnOpenList toggles tableNew2, which it fills on the first open with the new-list
 * servers that are not flagged.
 */
using UnityEngine;
using com.think;
using com.think.messages;

public class ServerViewScript : SceneViewer {
    public UITable tableNew;
    public UITable tableNew2;
    public UITable tableLast;
    public GameObject prefabServerListItem;
    public GameObject laseNew2;
    public UILabel labelOpenTip;
    private bool isOpen;
    /// <summary>
    /// Set on the first open that fills tableNew2. Later opens only toggle its visibility.
    /// </summary>
    private bool lsAdd;
    /// <summary>
    /// Makes sendRequestHelper send nothing once a response has arrived, even if a call was already
    /// queued.
    /// </summary>
    private bool receiveData;

    private ServerListResponse response;

    protected override void _OnStart() {
        base._OnStart();
        this.OnSendServers();
    }    

    // 获取服务器列表
    private void OnSendServers() {
        // The first call runs immediately (delay 0), then it repeats every 2 seconds.
        this.InvokeRepeating("sendRequestHelper", 0, 2);
    }

    private void sendRequestHelper()
    {
        if (!receiveData)
        {
            RequestFactory.GetServerRequest(0, GameCache.server_id, "0", 0, 0);
        }
    }

    public ServerListResponse Response {
        get {
            return response;
        }
        set {
            response = value;
            receiveData = true;
            CancelInvoke("sendRequestHelper");
            // Init is invoked by name and reads response, which is assigned above.
            Invoke("Init", 0.9f);
            ServerListInfoScript listInfo = GetComponentInChildren<ServerListInfoScript>();
            if (listInfo != null) listInfo.Response = value;
        }
    }

    // 打开或关闭更多列表
    private void OnOpenList() {
        // Does nothing until a list has arrived.
        if (response == null) {
            return;
        }
        isOpen = !isOpen;
        Utils.SetActive(tableNew2.gameObject, isOpen);
        if (labelOpenTip != null) {
            // The tip switches between the collapse text and the show-more text.
            labelOpenTip.text = isOpen ? "收起" : "显示更多";
        }
        if (isOpen && !lsAdd) {
            lsAdd = true;

            foreach (ServerResponse mr in response.NewServerResponseList) {
                if (!mr.IsNewServer) {
                    GameObject temptITem = Utils.getInst(this.tableNew2.gameObject, prefabServerListItem);
                    ServerItemInfoScript tempt = temptITem.GetComponent<ServerItemInfoScript>();
                    tempt.mParnt = this;
                    tempt.Response = mr;
                }
            }
            this.tableNew2.repositionNow = true;
        }
    }

    private void clearServerList() {
        int count = this.tableNew.transform.childCount;
        // GetChild(i) stays valid throughout the loop because Destroy only takes effect at the end
        // of the frame, so childCount does not shrink. Deactivating each child hides it
        // immediately.
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                Transform mr = tableNew.transform.GetChild(i);
                Utils.SetActive(mr.gameObject, false);
                GameObject.Destroy(mr.gameObject);
            }
        }

        count = this.tableNew2.transform.childCount;
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                Transform mr = tableNew2.transform.GetChild(i);
                Utils.SetActive(mr.gameObject, false);
                GameObject.Destroy(mr.gameObject);
            }
        }

        count = this.tableLast.transform.childCount;
        if (count > 0) {
            for (int i = 0; i < count; i++) {
                Transform mr = tableLast.transform.GetChild(i);
                Utils.SetActive(mr.gameObject, false);
                GameObject.Destroy(mr.gameObject);
            }
        }
    }

    private void Init() {
        clearServerList();

        // A null or empty list is skipped and leaves its table empty.
        if (response.NewServerResponseList != null && this.response.NewServerResponseList.Count > 0) {
            foreach (ServerResponse mr in response.NewServerResponseList) {
                if (mr.IsNewServer) {
                    GameObject temptITem = Utils.getInst(this.tableNew.gameObject, prefabServerListItem);
                    ServerItemInfoScript temptServer = temptITem.GetComponent<ServerItemInfoScript>();
                    temptServer.mParnt = this;
                    temptServer.Response = mr;                    
                }
            }
            this.tableNew.repositionNow = true;
        }
        if (response.HasLoginServerResponseList != null && this.response.HasLoginServerResponseList.Count > 0) {
            foreach (ServerResponse mr in response.HasLoginServerResponseList) {
                GameObject temptITem = Utils.getInst(this.tableLast.gameObject, prefabServerListItem);
                ServerItemInfoScript temptServer = temptITem.GetComponent<ServerItemInfoScript>();
                temptServer.mParnt = this;
                temptServer.Response = mr;
            }
            this.tableLast.repositionNow = true;
        }
    }
}
