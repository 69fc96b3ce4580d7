/*
 * Lays out server entries in a two-column grid under two heading labels. Setting Response runs
 * Init only while the object is active. Init starts at the current-server label's y and places the
 * previously logged-in servers. It then moves the new-server label below them and places the new
 * servers, stepping y down by heading and row heights. AddServerList returns the y after its rows,
 * which lets the sections stack.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.messages;

public class ServerListInfoScript : MonoBehaviour {
    public UILabel labelCurrentServer;
    public UILabel labelNewServer;
    /// <summary>
    /// Vertical spacing in local units: labelH + value is the gap below a heading, and buttonH is
    /// the height of one row of entries.
    /// </summary>
    public int labelH = 32;
    public int labelX;
    public int value = 20;
    public int buttonX1 = -154;
    public int buttonX2 = 114;
    public int buttonH = 163;
    public GameObject prefabServerListItem;
    public ServerListResponse Response {
        get {
            return response;
        }
        set {
            response = value;
            Init();
        }
    }

    private ServerListResponse response;

    /// <summary>
    /// Both headings start hidden, and Init shows only those it needs.
    /// </summary>
    void Awake() {
        NGUITools.SetActive(this.labelCurrentServer.gameObject, false);
        NGUITools.SetActive(this.labelNewServer.gameObject, false);
    }
    
    private void Init() {
        // When the object is inactive, setting Response stores the data but builds no entries.
        if (Utils.IsActive(gameObject)) {
            float ty = labelCurrentServer.gameObject.transform.localPosition.y;
            if (response.HasLoginServerResponseList.Count > 0) {
                NGUITools.SetActive(this.labelCurrentServer.gameObject, true);
                ty -= labelH + value;
                ty = AddServerList(response.HasLoginServerResponseList, ty);
                ty -= buttonH;
            }
            if (response.HasLoginServerResponseList.Count > 0) {
                this.labelNewServer.gameObject.transform.localPosition = new Vector3(this.labelNewServer.gameObject.transform.localPosition.x, ty, this.labelNewServer.gameObject.transform.localPosition.z);
                NGUITools.SetActive(this.labelNewServer.gameObject, response.HasLoginServerResponseList.Count > 0 && response.NewServerResponseList.Count > 0);
                ty -= (labelH + value);
            }

            ty = AddServerList(response.NewServerResponseList, ty);
        }
    }

    private float AddServerList(List<ServerResponse> serverList, float ty) {
        if (serverList.Count > 0) {
            // The first entry sits alone on the left. The rest pair up: i = 1 goes left and i = 2
            // goes right, then y steps down. With four entries the rows are [0], [1, 2], [3]. A
            // trailing odd entry does not step y, and Init subtracts buttonH afterwards.
            AddServerItem(serverList[0], buttonX1, ty);
            ty -= buttonH;
            for (int i = 1; i < serverList.Count; i++) {
                AddServerItem(serverList[i], i%2==1 ? buttonX1 : buttonX2, ty);
                if (i % 2 == 0) {
                    ty -= buttonH;
                }
            }
        }
        return ty;
    }

    private void AddServerItem(ServerResponse response, float x, float y) {
        GameObject temptITem = Utils.getInst(gameObject, prefabServerListItem);
        temptITem.transform.localPosition = new Vector3(x, y, temptITem.transform.localPosition.z);
        // Each entry's parent is the nearest ServerViewScript above this object, which lets OnSend
        // close the list.
        temptITem.GetComponent<ServerItemInfoScript>().mParnt = GetComponentInParent<ServerViewScript>();
        temptITem.GetComponent<ServerItemInfoScript>().Response = response;
    }
}
