/*
 * Silver ingot shop panel: it tracks gold and silver ingot labels through PlayerManager while
 * enabled, builds or updates shop items from PrivateListStoreResponse, and can scroll a multi-line
 * info label. Registration in OnEnable is undone in OnDisable, so updates stop while hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using com.think.data.MixedRule;
using com.think.data.cache.player;
using com.think.messages;

public class SilverIngotShop : MonoBehaviour, PlayerPropertyUpdater 
{
	public GameObject mItemPre;
	public GameObject mBtnRefresh;
	public UIGrid mGrid;
	public UILabel mLblGold;
	public UILabel mLblSilverIngot;
	public UILabel mLblFreeNum;
	public UILabel mLblInfo;
	private PrivateListStoreResponse response;
	private List<GameObject> itemList = new List<GameObject>();
	private string[] times = new string[]{"12:00:00 PM","18:00:00 PM","21:00:00 PM"};
	private int infoIndex;
	private int infoLen = 1;

	void OnEnable(){
		PlayerManager.instance.Regist(Property.gold, this, true);
		PlayerManager.instance.Regist(Property.SilverIngot, this, true);
	}
	
	void Start () {
		mLblInfo.text = MixedRuleManager.instance.GetContentById(6);
	}

	void OnDisable(){
		PlayerManager.instance.Unregist(Property.gold,this);
		PlayerManager.instance.Unregist(Property.SilverIngot,this);
	} 
	
	public void UpdatePlayerProperty(Property p, object value) {
		switch (p) {
		case Property.gold:
			mLblGold.text = System.Convert.ToString(value);
			break;
		case Property.SilverIngot:
			mLblSilverIngot.text = System.Convert.ToString(value);
			break;
		}
	}

	public PrivateListStoreResponse Response{
		get{return response;}
		set{
			// Null or empty responses are ignored and the current items stay.
			if(value == null || value.PrivateStorelist == null || value.PrivateStorelist.Count == 0)
				return;
			response = value;
			InitShopItemList();
		}
	}

	private void InitShopItemList(){
		if(response == null)
			return;

		int shopNum = response.PrivateStorelist.Count;
		// A list with more than one entry rebuilds every item; a single entry is treated as an
		// update to the existing item with the same Id, and nothing changes when none matches.
		if(shopNum > 1){
			itemList.ForEach((o) => {DestroyImmediate(o);});
			itemList.Clear();

			for (int i = 0; i < shopNum; i++) 
			{
				GameObject itemGo = Utils.getInst(mGrid.gameObject, mItemPre);
				// Two columns of 200-unit rows: even indexes at x = 480, odd at 0, so index 3 sits
				// at (0, -200). Each item starts 1000 units right and slides in over 0.5 s, each
				// row 0.5 s after the one above.
				Vector3 vec = new Vector3(i % 2 == 0 ? 480 : 0, i / 2 * -200, 0);
				itemGo.transform.localPosition = vec + new Vector3(1000,0,0);
				itemList.Add(itemGo);

				SilverIngotShopItem item = itemGo.GetComponent<SilverIngotShopItem>();
				if (item != null && Response != null)
				{
					item.Response = response.PrivateStorelist[i];
				}
				
				TweenPosition tween = itemGo.AddComponent<TweenPosition>();
				tween.from = vec + new Vector3(1000,0,0);
				tween.to = vec;
				tween.delay = i/2 * 0.5f;
				tween.duration = 0.5f;
			}
		}else{
			int id = response.PrivateStorelist[0].Id;
			for (int i = 0; i < itemList.Count; i++) 
			{
				SilverIngotShopItem item = itemList[i].GetComponent<SilverIngotShopItem>();
				if(item.Response.Id == id){
					item.Response = response.PrivateStorelist[0];
					break;
				}
			}
		}

		mLblFreeNum.text = response.Type.ToString();
	}

	private void OnClickToRefresh(){
		RequestFactory.SendSyceeStoreRequest(1, 0);
	}

	private void SetInfoTip(string tip){
		if(string.IsNullOrEmpty(tip))
			return;
		string[] tips = tip.Split('\n');
		infoLen = tips.Length;
		mLblInfo.text = tip;
		InvokeRepeating("MoveInfoTip",4,4);
	}
	/// <summary>
	/// Each step moves the label up 26 units; once infoIndex reaches the line count it resets and
	/// tweens from (0,0,0) to (0,13,0). With 3 lines, steps 1 and 2 scroll and step 3 restarts.
	/// </summary>
	private void MoveInfoTip(){
		infoIndex ++;
		TweenPosition tp = mLblInfo.gameObject.GetComponent<TweenPosition>();
		if(tp == null){
			tp = mLblInfo.gameObject.AddComponent<TweenPosition>();
		}
		Vector3 currentPos =  mLblInfo.transform.localPosition;
		Vector3 targetPos = new Vector3(currentPos.x, currentPos.y + 26, currentPos.z);
		tp.Reset();
		if(infoIndex >= infoLen){
			infoIndex = 0;
			currentPos = new Vector3(0,0,0);
			targetPos = new Vector3(0,13,0);
		}
		tp.from = currentPos;
		tp.to = targetPos;
		tp.Play(true);
	}

}
