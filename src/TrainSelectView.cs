/*
 * Picks the training manual and the general for one training site. Response marks the lit manual
 * as the current selection, and tapping another position only previews its name and experience.
 * Choosing a general fills in the experience hint and, the first time, slides in the manual
 * selector; when that tween ends, the train button pops in. beginTrain sends the train request and
 * leaves the view.
 */
using System.Xml.Serialization;
using com.think.communication.message.code;
using com.think.communication.message.message;
using com.think.config;
using com.think.config.language;
using com.think.config.scence;
using com.think.data.cache;
using com.think.data.cache.equipment;
using com.think.data.cache.item;
using com.think.data.cache.player;
using com.think.data.prefab;
using com.think.data.sound;
using com.think.expression;
using com.think.manager;
using com.think.manager.dialog;
using com.think.messages;
using com.think.sound;

using UnityEngine;


public class TrainSelectView : SceneViewer, PlayerPropertyUpdater {
	private PlayerTrainResponse response;
	public PlayerTrainResponse Response {
		get {
			return this.response;
		}
		set {
			this.response = value;
			this.Init();
		}
	}
	public UISprite[] sprites;
	public UILabel labelName;
	public UILabel labelPrice;
	public UILabel labelGold;
	public GameObject btnOneKey;
	public GameObject bookSelector;
	public GameObject generalListGroup;
	public UILabel labelGeneralExp;
	
	private byte selection;

	public GameObject objXunLianButton;
	
	private Color halfColor=new Color(0.25f,0.25f,0.25f,1);
	private GeneralResponse currentGeneral;
	
	private string expTip="&[ffd88b]升级还需经验：[00ff00]%[-]";
	private string[] expKeys=new string[]{"&","%"};
	
	protected override void _OnStart() {
		base._OnStart();
		GeneralsListScript gls = this.generalListGroup.GetComponent<GeneralsListScript>();
		gls.ParentViewer = this;
		// Generals already placed in training, as listed in TrainView.GeneralIds, are hidden from
		// the pick list.
		foreach (int i in TrainView.GeneralIds.Values) {
			gls.Hide(i);
		}
		PlayerManager.instance.Regist(Property.train_book_gold, this, true);
	}
	
	protected override void _OnDisable() {
		base._OnDisable();
		PlayerManager.instance.Unregist(Property.train_book_gold, this);
	}
	
	private void Init() {
		// Only the first lit entry is used, and its Site serves as an index into both sprites and
		// CaoDianList.
		foreach (PlayerTrainCaoDianResponse cd in this.response.CaoDianList) {
			if(cd.Is_light){
				setLight(selection = cd.Site);
				break;
			}
		}
	}
	
	private void setLight(byte index) {
		// Highlighting happens only for the current selection; any other index just updates the
		// two labels with the preview wording. btnOneKey is hidden when the selection is the last
		// sprite.
		if(index == selection){
			for (int i = 0, j = sprites.Length; i < j; i++) {
				sprites[i].color = i == index ? Color.white : halfColor;
				Utils.SetActive(btnOneKey,!(index == j - 1));
			}
		}
		string str1 = "[ffdb8b]%练兵操典：[-]#";
		string str2 = "[ffdb8b]收获经验：[-][ffb100]%";
		string temp=str1.Replace("%",index==selection?"当前":"选中");
		temp=temp.Replace("#",this.response.CaoDianList[index].Name);
		this.labelName.text =temp;
		string temp2=str2.Replace("%", System.Convert.ToString(this.response.CaoDianList[index].Number));
		this.labelPrice.text = temp2;
	}
	
	private void OnSelectPosition(int keyEvent) {
		// Position events are 1-based: event 1 previews index 0.
		this.setLight((byte)(keyEvent - 1));
	}
	
	private void OnFunction(int keyEvent) {
		switch (keyEvent) {
			case 1 :
				RequestFactory.GetPlayerTrainRequest(1, this.response.Site, 0);
				break;
			case 2 :
                beginTrain();
				break;
			case 3 :
				RequestFactory.GetPlayerTrainRequest(7, this.response.Site, 0);
				break;
		}
	}
    
    private void activeBookSelector(){
        Utils.SetActive(bookSelector,true);
        TweenPosition tp=bookSelector.GetComponent<TweenPosition>();
        // The tween calls activeBook by name on this object when it finishes.
        tp.eventReceiver=this.gameObject;
        tp.callWhenFinished="activeBook";
    }
    
    private void activeBook(){
        Utils.SetActive(objXunLianButton,true);
        TweenScale tw=objXunLianButton.AddComponent<TweenScale>();
        tw.from=new Vector3(0.01f,0.01f,1);
        tw.to=new Vector3(1,1,1);
        tw.duration=0.2f;
        tw.eventReceiver=this.gameObject;
        tw.callWhenFinished="ButtonXunLianByScale";
        tw.Play(true);
    }
    
    private void ButtonXunLianByScale(TweenScale ts){
        // The finished TweenScale is destroyed, so a later activeBook adds a fresh one.
        GameObject.DestroyImmediate(ts);
    }
    
    private void OnActivateGeneral(GeneralResponse general){
        this.currentGeneral=general;
        // Remaining experience is UpgradeNeedExp minus Exp, shown after the general's name: 500
        // needed with 120 held shows 380.
        labelGeneralExp.text=Utils.replace(this.expTip,expKeys,new string[]{currentGeneral.Name,System.Convert.ToString(currentGeneral.UpgradeNeedExp-currentGeneral.Exp)});
        labelGeneralExp.color=Color_.GetTraitColor(currentGeneral.General_type);
        if(!Utils.IsActive(bookSelector)){
            activeBookSelector();
        }
    }
    
    private void beginTrain() {
        if(currentGeneral==null){
            return;
        }
        // A general at or above the player's level cannot be trained. Otherwise the request goes
        // out with code 2, this site and the general's id, and then the view closes.
        if(currentGeneral.Level>=System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.playerLevel))){
            SceneManager.Instance.AddTips("该武将已达等级上限无法训练");
            return;
        }
		RequestFactory.GetPlayerTrainRequest(2,this.response.Site,currentGeneral.General_id);
		this.OnBack();
	}
	
	public void UpdatePlayerProperty(Property p, object value) {
		if (p == Property.train_book_gold) {
			this.labelGold.text = System.Convert.ToString(value) + "元宝";
		}
	}
}
