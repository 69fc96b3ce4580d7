/*
 * Debris bag panel: setting Response rebuilds one StuffItem per entry in the grid, and while
 * enabled it shows gold, money and silver ingot values through PlayerManager updates.
 */
using UnityEngine;
using com.think.data.cache.player;
using com.think.messages;
using System.Collections.Generic;

public class StuffPackage : MonoBehaviour, PlayerPropertyUpdater  
{

	public GameObject mCailiaoItem;
    private PlayerDebrisBagResponse response;
	public UILabel mLblCoin;
	public UILabel mLblGold;
	public UILabel mLblSliver;
	private List<DebrisBagResponse> mDebrisBagList;
	public UIGrid mGrid;
	public UIDraggablePanel mDragPanel;
	private List<GameObject> itemList = new List<GameObject>();

	public PlayerDebrisBagResponse Response{
		get{return response;}
		set{
			response = value;
			// value must be non-null here; a null PlayerDebrisBag makes InitBag return, keeping
			// the old items.
			mDebrisBagList = response.PlayerDebrisBag;
			InitBag();
		}
	}
	
	private void InitBag ()
	{
		if(mDebrisBagList == null)
			return;

		// Old cells are destroyed immediately rather than at frame end, so Reposition does not lay
		// them out with the new ones.
		for (int i = 0; i < itemList.Count; i++) 
		{
			DestroyImmediate(itemList[i]);
		}
		itemList.Clear();

		for (int i = 0, count = mDebrisBagList.Count; i < count; i++) 
		{
			GameObject itemGo = Utils.getInst(mGrid.gameObject, mCailiaoItem);
			itemList.Add(itemGo);
			StuffItem item = itemGo.GetComponent<StuffItem>();
			item.Response = mDebrisBagList[i];
		}
		// Reposition lays the new cells out after all have been added.
		mGrid.Reposition();
	}

	/// <summary>
	/// Registrations here are removed in OnDisable, so labels only update while the panel is
	/// enabled.
	/// </summary>
	void OnEnable(){
		PlayerManager.instance.Regist(Property.gold, this, true);
		PlayerManager.instance.Regist(Property.money, this, true);
		PlayerManager.instance.Regist(Property.SilverIngot, this, true);
	}
	
	void OnDisable(){
		PlayerManager.instance.Unregist(Property.gold,this);
		PlayerManager.instance.Unregist(Property.money,this);
		PlayerManager.instance.Unregist(Property.SilverIngot,this);
	} 

	public void UpdatePlayerProperty(Property p, object value) {
		switch (p) {
		case Property.gold:
			mLblGold.text = System.Convert.ToString(value);
			break;
		case Property.money:
			mLblCoin.text = System.Convert.ToString(value);
			break;
		case Property.SilverIngot:
			mLblSliver.text = System.Convert.ToString(value);
			break;
		}
	}

}
