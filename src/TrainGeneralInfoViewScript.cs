/*
 * Shows one general's name, level, experience text and progress bar, and hides all of them while
 * Response is null. It registers with GeneralManager while enabled. When that manager reports a
 * change to the general with the same id, it swaps in the new response and redraws.
 */
using System.Collections.Generic;
using com.think.messages;
using com.think.data.cache;
using com.think.data.cache.general;
using UnityEngine;
using SceneTransit;

public class TrainGeneralInfoViewScript : MonoBehaviour, IUpdater, IGeneralUpdater {
    public UILabel labelName;
    public UILabel labelLevel;
    public UILabel labelRate;
    public UISprite spriteIcon;
    public UISlider slider;
    
    private GeneralResponse response;
    
    public GeneralResponse Response {
        get {
            return this.response;
        }
        set {
            this.response = value;
            this.Init();
        }
    }
    
    private void Awake() {
        this.hideNotify();
    }

    private void OnEnable() {
        GeneralManager.instance.regist(this);
    }

    private void OnDisable() {
        GeneralManager.instance.unregist(this);
    }
    
    private void Init() {
        if (this.response != null) {
            this.showNotify();
            this.labelName.text = this.response.Name;
            this.labelLevel.text = "("+this.response.Level + "级)";
            // The cast makes the division floating point, so Exp 30 of 120 gives 0.25. A zero
            // UpgradeNeedExp yields infinity or NaN rather than an exception.
            float rate = (float)this.response.Exp / this.response.UpgradeNeedExp;
            this.labelRate.text = string.Empty + this.response.Exp + "/" + this.response.UpgradeNeedExp;
            this.slider.sliderValue = rate;
            Utils.ChangeGeneralSpriteIcon(this.spriteIcon, System.Convert.ToString(this.response.Icon));
        } else {
            this.hideNotify();
        }
    }
    
    private void showNotify() {
        Utils.SetActive(this.labelName.gameObject, true);
        Utils.SetActive(this.labelLevel.gameObject, true);
        Utils.SetActive(this.labelRate.gameObject, true);
        Utils.SetActive(this.spriteIcon.gameObject, true);
        Utils.SetActive(this.slider.gameObject, true);
    }
    
    private void hideNotify() {
        Utils.SetActive(this.labelName.gameObject, false);
        Utils.SetActive(this.labelLevel.gameObject, false);
        Utils.SetActive(this.labelRate.gameObject, false);
        Utils.SetActive(this.spriteIcon.gameObject, false);
        Utils.SetActive(this.slider.gameObject, false);
    }
        
    public void UpdateItem(IUpdateItem item, UpdateType type) {
        if (this.response != null) {
            // Only a ChangeItem update of a general whose id matches the shown one is taken, and
            // nothing is done before a first Response is set.
            if (type == UpdateType.ChangeItem && item.GetUpdateItemType() == UpdateItemType.General) {
                GeneralItem generalItem = item as GeneralItem;
                if (this.response.General_id == generalItem.Response.General_id) {
                    // Assigning through the property rather than the field runs Init, so the
                    // labels and slider follow the new data.
                    this.Response = generalItem.Response;
                }
            }
        }
    }
    
    /// <summary>
    /// List updates are ignored.
    /// </summary>
    public void UpdateItemList(List<IUpdateItem> items) {
        
    }
}
