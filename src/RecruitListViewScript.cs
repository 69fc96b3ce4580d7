/*
 * Builds one group of recruit rows. Assigning Generals destroys any earlier rows and fills
 * labelTip with prices taken from the first general. It then creates one RecruitItemViewScript per
 * general, using a prefab chosen by General_type. A row is marked as recruited when its id appears
 * in GeneralManager's GeneralList. Recruiting is enabled when the player level is at least the
 * general's Level. Rows are registered with the RecruitViewScript singleton when one exists, and
 * Remove destroys a row and unregisters it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using com.think.data.cache.general;
using com.think.exception;
using com.think.messages;
public class RecruitListViewScript : MonoBehaviour {

	public UILabel labelTitle;

	public UILabel labelTip;

	bool isCanRecruit;

	List<RecruitItemViewScript> generalList;

	public UITable grid;

	public RecruitViewScript viewer{
		get;
		set;
	}
	public bool IsCanRecruit{
		get{return isCanRecruit;}
		set{
			isCanRecruit = value;
			if(isCanRecruit){
				labelTitle.text = "可招募武将";
				labelTitle.color = new Color(0.776f,0.772f,0.533f);
			}else{
				labelTitle.text = "爵位不够";
				labelTitle.color = new Color(1,0,0);
				// Only the false branch touches labelTip, so setting this back to true does not
				// hide the tip again.
				Utils.SetActive(labelTip.gameObject,true);
			}
		}
	}

	List<GeneralResponse> genreals;
	public List<GeneralResponse> Generals{
		get{ return genreals; }
		set{
			genreals = value;
			InstGeneralRecruitItem (genreals);
		}
	}

	private void InstGeneralRecruitItem(List<GeneralResponse> generals){
		if (generalList != null) {
			foreach(RecruitItemViewScript item in generalList){
				DestroyImmediate(item.gameObject);
			}
			generalList.Clear();
		}else{
			generalList = new List<RecruitItemViewScript>();
		}
		// Only generals[0] is read, so an empty list throws here. The whole group is priced by its
		// first general.
		int gldRefPrice = Convert.ToInt32(GeneralManager.instance.GetGeneralAttributeByAttributeId(generals[0],GeneralAttributeType.exchangePrice));
		int gldRefPrice2 = Convert.ToInt32(GeneralManager.instance.GetGeneralAttributeByAttributeId(generals[0],GeneralAttributeType.exchangePrice2));
		// A positive exchangePrice2 takes precedence, so with exchangePrice2 = 30 the tip shows 30
		// and exchangePrice is ignored.
		labelTip.text = gldRefPrice2>0?(gldRefPrice2 + "锦册"):(gldRefPrice + "将魂");

		if(generals[0].Coupon_gold>0){
			labelTip.text += ("\n"+generals[0].Coupon_gold + "元宝");
		}

		int lvl = Convert.ToInt32(com.think.data.cache.player.PlayerManager.instance.GetProperty(com.think.data.cache.player.Property.playerLevel));
		List<com.think.messages.GeneralResponse> outOfGenerals = com.think.data.cache.general.GeneralManager.instance.GeneralList;

		// A null manager list counts as zero owned generals, so no row gets the recruited badge.
		int gl = (outOfGenerals == null ? 0 : outOfGenerals.Count);

		for(int i=0,len = generals.Count;i<len;i++){
			UnityEngine.Object prefab = com.think.data.prefab.PrefabComponentManager.instance.GetPrefabComponent(Param.GENERAL_Recruit_LIST_ITEM_TRAIT1+generals[i].General_type);
			RecruitItemViewScript item = Utils.getInst(grid.gameObject, prefab).GetComponent<RecruitItemViewScript>();
			
			item.Response = generals[i];

			if(RecruitViewScript.Exit){
				RecruitViewScript.Instance.AddRecruitItemDic(generals[i].General_id,item);
			}

			// A matched entry is removed from outOfGenerals and gl is refreshed, so later rows
			// scan a shorter list.
			for(int j=0;j<gl;j++){
				if(outOfGenerals[j].General_id == generals[i].General_id){
					item.IsHasRecruit = true;
					outOfGenerals.RemoveAt(j);
					gl = outOfGenerals.Count;
					break;
				}
			}

			// With player level 20 and a general Level of 25, the row's recruit button is
			// disabled.
			item.IsCanRecruit = lvl >= generals[i].Level;
			
			FunctionNotify fun = item.gameObject.GetComponentInChildren<FunctionNotify>();
			// The notify id is 80000000 plus the general id, so id 123 gives 80000123.
			fun.FunctionId = 80000000+generals[i].General_id;
			generalList.Add(item);
		}
		grid.Reposition ();
	}

	public void Remove(GeneralResponse item){
		// The loop breaks right after generalList.Remove. Continuing to enumerate a modified List
		// would throw InvalidOperationException.
		foreach(RecruitItemViewScript py in generalList){
			if(py.Response.General_id == item.General_id){
				DestroyImmediate(py.gameObject);
				generalList.Remove(py);
				
				// Unregisters by mId, which Init copied from the same general's id.
				RecruitViewScript.Instance.DelRecruitItemDic(py.mId);
				break;
			}
		}
		grid.Reposition ();
	}

	public void Add(GeneralResponse item){
	}


	/// <summary>
	/// Acts only when recruiting is blocked. It finds the framework view under the viewer and sets
	/// the notify state on its help button.
	/// </summary>
	private void OnOpenTips(){
		if(!isCanRecruit){
			FrameWorkViewScript fws = viewer.gameObject.GetComponentInChildren<FrameWorkViewScript>();
			if(fws != null){
				fws.btnHelp.gameObject.GetComponentInChildren<FunctionNotify>().SetState(3,2);
			}
		}
	}
}
