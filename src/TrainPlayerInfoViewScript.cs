/*
 * Shows the player's gold, exploit and token count. The values are kept current by PlayerManager
 * callbacks, which are registered in Start and removed in OnDestroy.
 */
using System;
using com.think.data.cache;
using com.think.data.cache.player;
using UnityEngine;

public class TrainPlayerInfoViewScript : MonoBehaviour, PlayerPropertyUpdater {
    public UILabel labelGold;
    public UILabel labelExploit;
    public UILabel labelToken;
    
    private int token;
    private int maxToken;
    
    void Start () {
        PlayerManager.instance.Regist(Property.gold, this, true);
        PlayerManager.instance.Regist(Property.exploit, this, true);
        PlayerManager.instance.Regist(Property.token, this, true);
        PlayerManager.instance.Regist(Property.maxTokenNum, this, true);
    }
    
    void OnDestroy() {
        PlayerManager.instance.Unregist(Property.gold, this);
        PlayerManager.instance.Unregist(Property.exploit, this);
        PlayerManager.instance.Unregist(Property.token, this);
        PlayerManager.instance.Unregist(Property.maxTokenNum, this);
    }
    
    public void UpdatePlayerProperty (Property p, object value){
        if (p == Property.gold) {
            if (this.labelGold) {
                this.labelGold.text = System.Convert.ToString(value);
            }
        } else if (p == Property.exploit) {
            this.labelExploit.text = System.Convert.ToString(value);
        } else if (p == Property.token) {
            // The token count and its maximum can arrive in either order, so each is stored and
            // the text is written only once the maximum is positive. Token 5 arriving first shows
            // nothing; a maximum of 20 arriving next shows 5/20.
            this.token = System.Convert.ToInt32(value);
            if (this.maxToken > 0) {
                this.labelToken.text = this.token+"/"+this.maxToken;
            }
        } else if (p == Property.maxTokenNum) {
            this.maxToken = System.Convert.ToInt32(value);
            if (this.maxToken > 0 && this.labelToken != null) {
                this.labelToken.text = this.token+"/"+this.maxToken;
            }
        }
    }
}
