/*
 * Drives the mine-resource screen. A periodic mining request refreshes the screen, and the
 * response setters fill labels, mine buttons and countdown entries in the shared CDTimeManager.
 * UpdateItem then turns each countdown tick into label text and into the button state of an open
 * MineDetailViewer. Mine countdowns are keyed by mine Id + 150, while the player's two own
 * countdowns use the player id with type 1 or 2. _OnAwake must run before Init, because Init
 * indexes the sorted button list.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.data.cache;
using com.think.data.cache.cd;
using com.think.data.cache.player;
using com.think.data.MixedRule;
using com.think.messages;

public class AdviserAltarResourceViewer : SceneViewer, IUpdater, ICDUpdater, PlayerPropertyUpdater
{
	public UILabel[] labelInfo;
	public UISprite spriteReource;
	
	public ResourceFightLog fightLog;
	
	/// <summary>
	/// Parent whose children are the mine buttons; each child with a UIButtonEventScript becomes
	/// one entry in bResources.
	/// </summary>
	public Transform tranResources;
	/// <summary>
	/// Marker that Init re-parents onto the button of the mine the player owns; it stays hidden
	/// when no mine is owned.
	/// </summary>
	public Transform tranSelfTip;
	
	private List<UIButtonEventScript> bResources;	
	private MiningMainResponse response;
	
	
	public MineDetailViewer MineDetail{get;set;}
	private string ln = ":";
	
	protected override void _OnAwake ()
	{
		base._OnAwake();
		Utils.SetActive(tranSelfTip.gameObject, false);
		
		int length = tranResources.childCount;
        bResources = new List<UIButtonEventScript>(length);
		UIButtonEventScript bes;
		
		for(int i = 0;i < length; i++)
		{
			bes = tranResources.GetChild(i).GetComponent<UIButtonEventScript>();
			if(bes != null)
			{
				if(bes.labelButtonName == null)
				{
					bes.labelButtonName = bes.GetComponentInChildren<UILabel>();
				}
				// Labels start empty so buttons with no matching mine entry show no stale name.
				bes.labelButtonName.text = null;
				bResources.Add(bes);
			}
		}
		
		// After sorting by name, button position i is paired with MiningList[i] in Init, so the
		// child names decide which button shows which mine.
		bResources.Sort(Utils.SortByNameTrans);
		
		
		// keyEvent is 1-based; OnSelection subtracts 1 to get the MiningList index. For example,
		// the third sorted button gets 3 and maps to MiningList[2].
		for(int i = 0;i < bResources.Count; i++)
		{
			bResources[i].keyEvent = i + 1;
		}

	}
	
	protected override void _OnStart ()
	{
		base._OnStart ();
		PlayerManager.instance.Regist(Property.token, this, true);
		
		// Cancelling first keeps a restarted viewer from stacking a second 10-second repeat; the
		// first request is sent at once.
		CancelInvoke("OnResetSendMsg");
		InvokeRepeating("OnResetSendMsg", 0.0f, 10);
		
		// 小地图信息
		labelInfo[7].text = MixedRuleManager.instance.GetContentById(7);
		
		TweenPosition tween = labelInfo[7].gameObject.GetComponent<TweenPosition>();
		if(tween != null)
		{
			// Scroll target for the marquee is the start x minus the label's scaled width minus
			// 600. For example, x 100 and width 400 give a target x of -900, so the whole text
			// leaves the view.
			float width = labelInfo[7].relativeSize.x * labelInfo[7].transform.localScale.x;
			Vector3 pos = labelInfo[7].transform.localPosition;
			tween.to = new Vector3(pos.x - width - 600f, pos.y, pos.z);
			tween.enabled = true;
		}
	}
	
	protected override void _OnEable ()
	{
		CDTimeManager.instance.regist(this);
		base._OnEable ();
	}
	
	private void OnResetSendMsg()
	{
		RequestFactory.SendMiningRequest(0,0,0);
	}
	
	/// <summary>
	/// keyEvent 2 needs no request here, because opening the fight log sends the same (3,0,0)
	/// request from its IsOpen setter.
	/// </summary>
	private void OnFunction(int keyEvent)
	{
		if(keyEvent == 1)
		{
			RequestFactory.SendMiningRequest(3, 0, 0);
		}
		else if(keyEvent == 2)
		{
			fightLog.IsOpen = true;
		}
	}


	protected override void _OnDestroy ()
	{
		// Drops every countdown entry this viewer created (the player's entries and one per mine)
		// before unregistering.
		ClearCd();
		CDTimeManager.instance.unregist(this);
		PlayerManager.instance.Unregist(Property.token, this);
		CancelInvoke("OnResetSendMsg");
		base._OnDestroy ();
	}
	
	
	private void OnSelection(int keyEvent)
	{
		if(response != null)		
		{
			// Relies on the 1-based keyEvent assigned in _OnAwake.
			int keyID = keyEvent - 1; 
			MiningResponse mr = response.MiningList[keyID];
			MineDetail = SceneManager.Instance.loadScene<MineDetailViewer>(60637);
			// Response is set before IsActiveTime and the SetCanFight calls, because those calls
			// read response.Owner_id and IsActiveTime.
			MineDetail.Response = mr; // 显示当前信息
			MineDetail.IsActiveTime = response.InTime == 1;
			
			// A zero cooldown means the action is available; later ticks update this through
			// UpdateItem while MineDetail is set.
			MineDetail.SetCanFight1(response.Cd1 == 0);
			MineDetail.SetCanFight2(response.Cd2 == 0);
			
			// Seeds the detail's timer label at once instead of waiting for the next tick.
			CDTimeResponse cdr = CDTimeManager.instance.GetCDTimeResonseById(mr.Id + 150);
			if(cdr != null)
			{
				GetCdTime (cdr.CdTime, cdr.Color, MineDetail.labelInfo[1]);
			}
		}		
	}
	
	public MiningMainResponse Response
    {
        set
        {			
			response = value;			
			Init();
        }
    }
	
	/// <summary>
	/// Replaces the stored entry with the same Id and restarts its countdown with type 0. It reads
	/// response, so Response must have been set first.
	/// </summary>
	public MiningResponse MResponse
	{
		set
		{
			MiningResponse mr = value;
			int count = response.MiningList.Count;
			for(int i = 0; i < count; i++)
			{
				MiningResponse mrO = response.MiningList[i];
				if(mrO.Id == mr.Id)
				{
					response.MiningList[i] = mr;
					
					SetCdTime(mr.Id + 150, mr.Remain, 0);
				}
			}
		}
	}
	
	public MiningLogsResponse LogResponse
	{
		set
		{
			MiningLogsResponse mr = value;
			
			// Logs arriving while the panel is closed are discarded.
			if(fightLog.IsOpen)
				fightLog.Response = mr;
		}
	}
	
	private void Init()
	{
		/**** 文字 ****/
		// 我的抢夺次数
		labelInfo[0].text = response.Steal_count.ToString(); 		
		//  我拥有的铜钱
		labelInfo[2].text = response.Today_money.ToString();
		// 我拥有的道具次数
		labelInfo[3].text = response.Today_item.ToString();
		// 每分钟收益
		labelInfo[6].text = response.Base_money + "/分";		
		// 矿脉名字
		labelInfo[8].text = TextManager.kuangname[response.Image];		
		// 图片
		spriteReource.spriteName = (response.Image + 21041).ToString();
		
		// The loop stops at the shorter of the button list and the mine list; extra mines get no
		// button.
		int rLen = bResources.Count;
		int tLen = response.MiningList.Count;
		
		bool self = false;
		for(int i = 0, j = 0; i < tLen && j < rLen; i++, j++)
		{	
			MiningResponse mr = response.MiningList[i];
			// 设置矿点名字
			bResources[i].labelButtonName.text = mr.Signals;
			SetCdTime(mr.Id + 150, mr.Remain);
			
			
			if(mr.Owner_id == GameCache.playerUserid)
			{
				tranSelfTip.parent = bResources[i].transform;
				tranSelfTip.localPosition = Vector3.zero;
				self = true;
			}
		}
		
		Utils.SetActive(tranSelfTip.gameObject, self);
				
		// The player's two personal countdowns share the player id and differ only by type (1 and
		// 2), which UpdateItem uses to route them.
		SetCdTime(GameCache.playerUserid, response.Cd1, 1);
		SetCdTime(GameCache.playerUserid, response.Cd2, 2);		
	}
	
	
	
	/// <summary>
	/// Creates a new countdown entry when none exists for the id and type, otherwise overwrites the
	/// time of the existing one; either way the manager receives it.
	/// </summary>
	private void SetCdTime (int cdId, int cdTime, byte cdType = 0)
	{
		CDTimeResponse cr = CDTimeManager.instance.GetCDTimeResonseById(cdId, cdType);

		if(cr == null)
		{
			cr = new CDTimeResponse();			
			cr.Id = cdId;
			cr.State = (byte)CDTimeOperateType.REPAIR;
		}
		
		cr.CdTime = cdTime;
		cr.Type = cdType;

		CDTimeManager.instance.UpdateCDTimeResponse(cr);
	}
	
	private void GetCdTime(int timeData, byte colorType, UILabel label)
	{
		// Splits seconds into two minute digits and two second digits. 754 gives 754/600=1,
		// 154/60=2, 34/10=3 and 4, so "12:34".
		int i2 = timeData / 600;
		int i3 = timeData % 600 / 60;
		int s1 = timeData % 60/10;
		int s2 = timeData % 10;
		
		label.text = i2.ToString() + i3 + this.ln + s1.ToString() + s2;
		// Red while time remains, green at zero.
		label.color = timeData > 0 ? Color.red : Color.green;
	}
	
	private void ClearCd()
    {
        CDTimeManager.instance.RemoveCDTimeById(GameCache.playerUserid);
		if(response != null)
		{
			int allProgress = response.MiningList.Count;
			
	        for (int i = 0; i < allProgress; i++)
	        {
	            CDTimeManager.instance.RemoveCDTimeById(response.MiningList[i].Id + 150);
	        }
		}
    }



    /// <summary>
    /// IUpdater 倒计时
    /// </summary>
    /// <param name="item"></param>
    /// <param name="type"></param>
    public void UpdateItem(IUpdateItem item, UpdateType type)
    {
		if (item.GetUpdateItemType() == UpdateItemType.CD_ITEM)
        {
			CDTimeResponse cr = (item as CDTimeItem).Response;
			
			// Entries keyed by the player id are the personal countdowns; all others are treated
			// as possible mine countdowns.
			if(cr.Id == GameCache.playerUserid)
			{
				// 个人抢夺CD
				if(cr.Type == 1)
				{
					GetCdTime(cr.CdTime, cr.Color, labelInfo[1]);
					
					if(MineDetail != null)
					{
						MineDetail.SetCanFight1(cr.CdTime == 0);
					}
				}
				// 个人侦查CD
				else if(cr.Type == 2)
				{
					GetCdTime(cr.CdTime, cr.Color, labelInfo[5]);
					
					if(MineDetail != null)
						MineDetail.SetCanFight2(cr.CdTime == 0);
				}
			}
			else
			{
				if(response != null)
				{
					int count = response.MiningList.Count;
				
					for(int i = 0;i < count; i++)
					{				
						MiningResponse mr = response.MiningList[i];
						int id = mr.Id + 150;
						
						if(id == cr.Id)
						{
							// Copies the tick back into the cached list so a later OnSelection
							// shows the current remaining time.
							mr.Remain = cr.CdTime;
							
							if(mr.Remain <= 0)
								mr.Owner_name = string.Empty;
						}
					}
					
					// Refreshes the open detail's timer only when the tick belongs to the mine it
					// shows.
					if(MineDetail != null && cr.Id == MineDetail.Response.Id + 150)
					{					
						GetCdTime(cr.CdTime, cr.Color, MineDetail.labelInfo[1]);
					}
				}
			}
        }
    }
	
	public void UpdateItemList(List<IUpdateItem> items)
    {
        
    }
	public void UpdatePlayerProperty(Property p, object value)
	{
		switch (p)
		{
			case Property.token:
				labelInfo[4].text = value.ToString();
				break;
			default:
	            break;
		}
	}
	
}
