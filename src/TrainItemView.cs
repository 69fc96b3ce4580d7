/*
 * Draws one training slot from a PlayerTrainResponse. A slot with Lvl of 0 or below shows the
 * locked look. Otherwise it shows the building sprite for its level, the general placed there, and
 * a cooldown countdown. The countdown is kept in cdTime and ticked by SceneManager's
 * SecondUpdater, which this view joins and leaves itself. Clicks open the selection scene when the
 * slot is free, and OnFunction sends train requests tagged with Site.
 */
using com.think.messages;
using com.think.data.cache;
using com.think.data.cache.general;
using com.think.data.prefab;
using UnityEngine;

public class TrainItemView : MonoBehaviour, ISecondUpdate {
    public GameObject openGroup;
    public GameObject closeGroup;
    public GameObject generalGroup;
    public GameObject cdGroup;
    public GameObject upgradeGroup;
    public Transform transGeneral;
    public UILabel labelCd;
    public UILabel labelUpgradeDesc;
    public UISprite spriteBuilding;
    
    private PlayerTrainResponse response;
    
    private int cdTime;
    
    private GeneralListItemViewScript selectionGeneral;
    /// <summary>
    /// One building sprite per level: Lvl n uses entry n - 1, so levels run from 1 to 9.
    /// </summary>
    private string[] TIBS=new string[]{"10147","10148","10149","10150","10151","10152","10153","10154","10155"};

    public TrainView ParentViewer {
        get;
        set;
    }
    
    public byte Site {
        get;
        set;
    }
    
    public PlayerTrainResponse Response {
        get {
            return this.response;
        }
        set {
            this.response = value;
            this.Init();
        }
    }
    
    public void Init() {
        Debug.Log ("训练位: " + response);
        if (this.response != null && this.response.Lvl > 0) {
            if (this.closeGroup != null) {
                Utils.SetActive(this.closeGroup, false);
            }
            if (this.openGroup != null) {
                Utils.SetActive(this.openGroup, true);
            }
            if (this.upgradeGroup != null) {
                Utils.SetActive(this.upgradeGroup, false);
            }
            this.spriteBuilding.spriteName=this.TIBS[this.response.Lvl-1];
            // Any general item built by an earlier Init is destroyed first, so the slot never
            // shows two.
            if (this.selectionGeneral != null) {
                Utils.SetActive(this.selectionGeneral.gameObject, false);
                GameObject.Destroy(this.selectionGeneral.gameObject);
            }
            
            if (this.response.General_id != 0) {
                if (this.generalGroup != null) {
                    Utils.SetActive(this.generalGroup, true);
                }
                GeneralResponse general = GeneralManager.instance.GetGeneralById(this.response.General_id);
                if (general != null) {
                    // The item prefab is chosen by adding the general's type to a base key. Its
                    // collider is switched off so the item cannot be clicked, and its level and
                    // name are hidden.
                    Object objm1 = PrefabComponentManager.instance.GetPrefabComponent(Param.GENERAL_LIST_ITEM_TRAIT1 + general.General_type);
                    GameObject go = Utils.getInst(transGeneral.gameObject, objm1);
                    this.selectionGeneral = go.GetComponent<GeneralListItemViewScript>();
                    this.selectionGeneral.gameObject.GetComponent<BoxCollider>().enabled = false;
                    this.selectionGeneral.Response = general;
                    this.selectionGeneral.IsActivateLv = false;
                    this.selectionGeneral.IsActivateName = false;
                }
            } else {
                if (this.generalGroup != null) {
                    Utils.SetActive(this.generalGroup, false);
                }
            }
            
            if (this.response.Cd_time > 0) {
                if (this.cdGroup != null) {
                    Utils.SetActive(this.cdGroup, true);
                }
                // The server time is copied into cdTime. OnUpdate counts this copy down, and
                // OnActivate refuses to open the selection scene while it is above zero.
                this.cdTime = this.response.Cd_time;
                this.labelCd.text = Utils.GetDurationTimeString(this.cdTime);
                SceneManager.Instance.SecondUpdater.Regist(this);
            } else {
                this.cdTime = 0;
                if (this.cdGroup != null) {
                    Utils.SetActive(this.cdGroup, false);
                }
                // Unregistering when there is no cooldown stops ticks left over from an earlier
                // response.
                SceneManager.Instance.SecondUpdater.Unregist(this);
            }

            // Every slot's checkbox gets the parent view as its radio root, which makes all the
            // slots one radio group.
            UICheckbox uiCheckbox = this.openGroup.GetComponent<UICheckbox>();
            uiCheckbox.radioButtonRoot = this.ParentViewer.transform;
        } else {
            if (this.closeGroup != null) {
                Utils.SetActive(this.closeGroup, true);
            }
            if (this.openGroup != null) {
                Utils.SetActive(this.openGroup, false);
            }
            if (this.selectionGeneral != null) {
                Utils.SetActive(this.selectionGeneral.gameObject, false);
                GameObject.Destroy(this.selectionGeneral.gameObject);
                this.selectionGeneral = null;
            }
        }
    }
    
    public void ShowUpgrade() {
        // Level 9 is excluded, matching the nine building sprites. For example, Lvl 3 shows 3 in
        // green and 4 in red in the upgrade text.
        if (this.response != null && this.response.Lvl > 0 && this.response.Lvl < 9) {
            if (this.upgradeGroup != null) {
                Utils.SetActive(this.upgradeGroup, true);
            }
            if (this.generalGroup != null) {
                Utils.SetActive(this.generalGroup, false);
            }
            if (this.cdGroup != null) {
                Utils.SetActive(this.cdGroup, false);
            }
            string upgradeText = "[00ff00]%[-]级升[ff0000]#[-]级";
            string tempText = upgradeText.Replace("%", System.Convert.ToString(this.response.Lvl));
            tempText = tempText.Replace("#", System.Convert.ToString(this.response.Lvl + 1));
            this.labelUpgradeDesc.text = tempText;
        }
    }
    
    private void OnActivate() {
        if (this.response != null && this.response.Lvl > 0 && this.cdTime == 0) {
            // Scene 60036 is loaded and handed this slot's response; the check skips the hand-off
            // if loading returns no view.
            TrainSelectView tsv = SceneManager.Instance.loadScene<TrainSelectView>(60036);
            if (tsv) {
                tsv.Response = this.response;
            }
        } 
    }
    
    private void OnFunction(int keyEvent) {
        // Each key maps to a train request code for this Site. Only key 2 passes the placed
        // general's id, with code 3, the same code TrainCdScript uses to finish at once.
        switch (keyEvent) {
            case 1 :
                RequestFactory.GetPlayerTrainRequest(5, this.Site, 0);
                break;
            case 2 :
                RequestFactory.GetPlayerTrainRequest(3, this.Site, this.response.General_id);
                break;
            case 3 :
                RequestFactory.GetPlayerTrainRequest(8, this.Site, 0);
                break;
            case 4 :
                RequestFactory.GetPlayerTrainRequest(4, this.Site, 0);
                break;
        }
    }
    
    public void OnUpdate() {
        // In Unity a destroyed component compares as false, so this one removes itself from the
        // updater instead of touching destroyed labels.
        if (!this) {
            SceneManager.Instance.SecondUpdater.Unregist(this);
            return;
        }
        // Counts down by one per call; at zero the cooldown group is hidden and updating stops.
        if (this.cdTime > 0) {
            this.cdTime --;
            this.labelCd.text = Utils.GetDurationTimeString(this.cdTime);
        } else {
            if (this.cdGroup != null) {
                Utils.SetActive(this.cdGroup, false);
            }
            SceneManager.Instance.SecondUpdater.Unregist(this);
        }
    }
    
}
