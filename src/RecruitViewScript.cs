/*
 * Controls the recruit scene. On start it requests recruit data with type 5, and the matching
 * response arrives through ExchangeResponse. That setter splits the general list into runs of
 * neighbouring generals that share an exchangePrice, and builds one RecruitListViewScript per run
 * under grid. The static Instance lets the lists register rows in mRecruitItemDic by general id,
 * so UpdageRecruitItem can later mark a row as recruited. While enabled, the view listens to the
 * general_soul and recruitGeneralSize properties and to GeneralManager, which keeps the soul label
 * and the "count/max" label current.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using com.think.data.cache;
using com.think.data.cache.player;
using com.think.data.cache.general;
using com.think.io;
using com.think.messages;
using com.think.types;
using com.think.data.prefab;
using com.think.exception;

public class RecruitViewScript : SceneViewer, IUpdater,PlayerPropertyUpdater {

	public UILabel labelGroupInfo;
	public UILabel labelPrestige;

	public UIDraggablePanel dragPanel;
	public UITable grid;

	public GameObject prefabGeneralRecruitList;

	private int maxGeneralSiz;

	private PlayerRecruitGeneralResponse exchangeResponse;
	private Dictionary<int,RecruitItemViewScript> mRecruitItemDic= new Dictionary<int, RecruitItemViewScript>();
	public static RecruitViewScript Instance=null;

	/// <summary>
	/// True from _OnAwake until _OnDestroy; lists check it before registering rows.
	/// </summary>
	public static bool Exit{
		get{ return Instance!=null;}
	}
	private List<GameObject> oL = new List<GameObject>();
	public PlayerRecruitGeneralResponse ExchangeResponse{
		set{
			// Responses of any other Type are ignored by this setter.
			if(value.Type==5){
				exchangeResponse = value;
				
				List<List<GeneralResponse>> grls = new List<List<GeneralResponse>>();
				maxGeneralSiz = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.recruitGeneralSize));
				
				labelGroupInfo.text = "武将数量" + GeneralManager.instance.GeneralSum () + "/" + Convert.ToString(maxGeneralSiz);
				int rnP = Convert.ToInt32( GeneralManager.instance.GetGeneralAttributeByAttributeId(exchangeResponse.GeneralList[0],GeneralAttributeType.exchangePrice));
				List<GeneralResponse> gls = new List<GeneralResponse>();
				gls.Add(exchangeResponse.GeneralList[0]);
				// The first general is moved into gls and removed from the response's own list,
				// which must not be empty.
				exchangeResponse.GeneralList.RemoveAt(0);
				
				// Only neighbouring equal prices merge. Prices 100, 100, 200, 100 give three
				// groups: [100, 100], [200] and [100].
				foreach(GeneralResponse item in exchangeResponse.GeneralList){
					int tmpInt = Convert.ToInt32( GeneralManager.instance.GetGeneralAttributeByAttributeId(item,GeneralAttributeType.exchangePrice));
					if(tmpInt != rnP){
						rnP = tmpInt;
						grls.Add(gls);
						gls = new List<GeneralResponse>();
					}
					gls.Add(item);
				}
				
				if(gls.Count >0)
					grls.Add(gls);
				foreach(List<GeneralResponse> gs in grls){
					GameObject obj = Utils.getInst(grid.gameObject, prefabGeneralRecruitList);					
					RecruitListViewScript rvls = obj.GetComponentInChildren<RecruitListViewScript>();
					rvls.viewer = this;
					rvls.Generals = gs;
					UICheckbox[] uics = obj.GetComponentsInChildren<UICheckbox>();
					// Rooting every checkbox at this transform puts the checkboxes of all groups
					// into one NGUI radio group.
					foreach(UICheckbox ub in uics){
						ub.radioButtonRoot = transform;
					}
					oL.Add(obj);
				}

				// A zero-delay Invoke runs XX on a later update rather than inside this setter.
				Invoke("XX",0.0f);
			}
		}
	}

	public void AddRecruitItemDic(int id,RecruitItemViewScript item){
		// For a duplicate id, the first registered row is kept.
		if(!mRecruitItemDic.ContainsKey(id)){
			mRecruitItemDic.Add(id,item);
		}
	}

	public void DelRecruitItemDic(int id){
		mRecruitItemDic.Remove(id);
	}

	public void UpdageRecruitItem(int id){
		// The dictionary indexer throws KeyNotFoundException for an id that was never registered
		// or was already removed.
		mRecruitItemDic[id].IsHasRecruit = true;
	}

	void XX(){
		foreach(GameObject obj in oL){
			// Each group's collider is centred at x 0 with z -1 and widened to 1200, and the table
			// is repositioned afterwards.
			BoxCollider bc = NGUITools.AddWidgetCollider(obj);
			Vector3 v = bc.center;
			v.x = 0;
			v.z = -1;
			bc.center = v;
			v = bc.size;
			v.x = 1200;
			bc.size = v;
		}
		grid.Reposition ();
	}

	protected override void _OnAwake(){
		base._OnAwake ();
		Instance=this;
	}
	protected override void _OnStart () {
		base._OnStart ();
		RequestFactory.SendPlayerRecruitGeneralRequest(5,0,255);
	}

	protected override void _OnEable () {
		base._OnEable ();
		PlayerManager.instance.Regist (Property.general_soul,this,true);
		PlayerManager.instance.Regist (Property.recruitGeneralSize,this,true);
		GeneralManager.instance.regist (this);
	}


	/// <summary>
	/// Unregisters the same three subscriptions made in _OnEable, before the base disable runs.
	/// </summary>
	protected override void _OnDisable () {
		PlayerManager.instance.Unregist(Property.general_soul,this);
		PlayerManager.instance.Unregist(Property.recruitGeneralSize,this);
		GeneralManager.instance.unregist(this);
		base._OnDisable ();
	}

	protected override void _OnDestroy(){
		base._OnDestroy ();
		Instance = null;
	}

	/// <summary>
	/// A permitted recruit builds a general operation request and queues it through QueueCache.
	/// Otherwise a rank tip is shown.
	/// </summary>
	public void OnRecruit (bool isCanRecruit, GeneralResponse general){
		if (isCanRecruit){
			RequestWrapper rw;
			RequestFactory.GetGeneralsOperation(out rw,general.General_id,true);
			QueueCache.instance.sendRequest(rw,true);
		}else{
			SceneManager.Instance.AddTips("爵位不够!");
		}
	}

	public void UpdatePlayerProperty (Property p, object value){
		if(p == Property.general_soul){
			labelPrestige.text = Convert.ToString(value);
		}else if(p == Property.recruitGeneralSize){
			// The cached maximum is reused by UpdateItem and UpdateItemList, which receive no
			// property value.
			maxGeneralSiz = Convert.ToInt32(value);
			labelGroupInfo.text = "武将数量" + GeneralManager.instance.GeneralSum () + "/" +  Convert.ToString(value);
		}
	}

	/// <summary>
	/// Any GeneralManager change, whatever the item or type, only rebuilds the count label.
	/// </summary>
	public void UpdateItem (IUpdateItem item, UpdateType type){
		labelGroupInfo.text = "武将数量" + GeneralManager.instance.GeneralSum () + "/" +  maxGeneralSiz;
	}

	public void UpdateItemList (List<IUpdateItem> items){
		labelGroupInfo.text = "武将数量" + GeneralManager.instance.GeneralSum () + "/" +  maxGeneralSiz;
	}
}
