/*
 * Lists items that can be exchanged for ordnance and keeps a label showing the player's ordnance
 * fragment count. Assigning Response builds one grid item per entry, and the player property
 * subscription updates the label.
 */
using UnityEngine;
using System;
using com.think.data.cache.player;
using com.think.data.cache;
using com.think.data.prefab;
using com.think.messages;
public class WeiPaiViewScript1 : SceneViewer, PlayerPropertyUpdater {
	
	
	public GameObject prefabs;
	
	public UIGrid grid;
	
	public UILabel labelOrdnanceFragments;
	
	private ListExchangeOrdnanceResponse response;

	public ListExchangeOrdnanceResponse Response {
		get {
			return response;
		}
		set {
			// Assigning the field first matters because Init reads this.response.
			response = value;
			Init ();
		}
	}
	
	private void Init()
	{
		UnityEngine.Object tmpPrefabWpduihuan = PrefabComponentManager.instance.GetPrefabComponent(Param.WEIPAI_ITEM_DUIHUAN);
		// The loop variable shadows the field, so inside the loop response is the single entry,
		// not the whole list.
		foreach(ExchangeOrdnanceResponse response in this.response.ListOrdnance)
		{
			GameObject tmp = Utils.getInst(grid.gameObject, tmpPrefabWpduihuan);
			WeiPaiDuiHuanScript tmpScript = tmp.GetComponent<WeiPaiDuiHuanScript>();
			tmpScript.Response = response;
		}
		// Reposition once, after every item is instantiated, so the grid lays them all out
		// together.
		grid.Reposition();
	}

	protected override void _OnStart ()
	{
		base._OnStart ();
		PlayerManager.instance.Regist(Property.ordnance_fragments, this, true);
		RequestFactory.SendPlayerOrdnanceRequest(7,0,0,0,0,false,0,0);
	}
	
	protected override void _OnDisable ()
	{
		// Pairs with the Regist in _OnStart, so this view stops receiving property updates once
		// disabled.
		PlayerManager.instance.Unregist(Property.ordnance_fragments, this);
		base._OnDisable ();
	}
	
	public void UpdatePlayerProperty (Property p, object value)
	{
		if(p == Property.ordnance_fragments)
		{
			// Convert.ToString turns a null value into an empty string rather than throwing.
			labelOrdnanceFragments.text = Convert.ToString(value);
		}
	}
}
