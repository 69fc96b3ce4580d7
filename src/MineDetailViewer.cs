/*
 * Detail popup for one mine. Response fills the labels and picks which of the two action buttons
 * exist, based on owner. IsActiveTime and the two can-fight flags then gate the occupy request and
 * the rock-paper-scissors scouting flow.
 */
using UnityEngine;
using com.think.data.prefab;
using com.think.messages;

public class MineDetailViewer : SceneViewer
{
	public UILabel[] labelInfo;
	public UISprite spriteIcon;
	public UIButtonEventScript[] buttonEvent;	
	public UILabel labelMoraTip;
	public Transform tranMineDetail;
	
	private MiningResponse response;
	
	public MiningResponse Response{
		get{return response;}
		set{
			response = value;
			Init();
		}
	}
	
	public bool IsActiveTime{get;set;}
	
	private MoraItem mItem;
	
	private bool isCanfight1 = true;
	private bool isCanfight2 = true;
		
	private void Init()
	{
		labelInfo[0].text = response.Owner_name; // 拥有者
		labelInfo[1].text = "00:00"; // cd 时间
		labelInfo[1].color = Color.green;
		
		labelInfo[2].text = response.Base_money + "/分"; // 可抢夺
		labelInfo[3].text = response.Prob + "%"; // 概率
		labelInfo[4].text = response.Name; // 矿脉名称
		// 图标
		spriteIcon.spriteName = (response.Quality + 21041).ToString();
		//抢夺按钮是否有效

		// 没有主人
		if(response.Owner_id == 0)
		{
			Utils.SetActive(buttonEvent[1].gameObject, false);
			buttonEvent[0].labelButtonName.text = "占领";

		}
		// 自己的矿点
		else if(response.Owner_id == GameCache.playerUserid)
		{
			Utils.SetActive(buttonEvent[0].gameObject, false);
			Utils.SetActive(buttonEvent[1].gameObject, false);
		}
		else
		{
			Utils.SetActive(buttonEvent[1].gameObject, true);
			buttonEvent[0].labelButtonName.text = "占矿";
			buttonEvent[1].labelButtonName.text = "侦查";
		}
		
	}
	
	public void SetCanFight1(bool isCanfight1)
	{
		this.isCanfight1 = isCanfight1;
		// Parses as (isCanfight1 && IsActiveTime) || unowned, so the button for an unowned mine
		// stays enabled whatever the cooldown.
		buttonEvent[0].setState(isCanfight1 && IsActiveTime || response.Owner_id == 0);
	}
	
	public void SetCanFight2(bool isCanfight2)
	{
		this.isCanfight2 = isCanfight2;
		buttonEvent[1].setState(isCanfight2 && IsActiveTime);
	}
		
	/// <summary>
	/// 开始抢夺
	/// </summary>
	void OnFight()
	{		
		if(IsActiveTime)
		{		
			if(isCanfight1 || response.Owner_id == 0)
			{
				RequestFactory.SendMiningRequest(1,0,response.Id);
				OnBack();	
			}
			else
			{
				SceneManager.Instance.AddTips("占矿冷却中！！");
			}
		}else{
			SceneManager.Instance.AddTips("现在不在活动时间内！！");
		}
	}
	
	
	void OnFight2()
	{
		if(IsActiveTime)
		{		
			if(isCanfight2)
			{
				// The scouting game is spawned under this object; the detail panel is hidden and a
				// tip shown until the callback fires.
				UnityEngine.Object prefabItem = PrefabComponentManager.instance.GetPrefabComponent(Param.MoraItem);
				
				//判断是不是存在这个预设
				if (prefabItem != null)
				{
					mItem = Utils.getInst(this.gameObject, prefabItem).GetComponent<MoraItem>();
					if (mItem != null)
					{
						//设置回调事件，-1表示玩家没有中奖，中奖的话回调传递值为奖池对应的id
	                    mItem.ECallBack = MoraCallBack;
						
						mItem.isResetByDraw = false;
						mItem.maxSussNum = 1;
					}
					
					Utils.SetActive(tranMineDetail.gameObject, false);
					Utils.SetActive(labelMoraTip.gameObject, true);
				}
				
			}
			else
			{
				SceneManager.Instance.AddTips("侦查冷却中！！");
			}
		}else{
			SceneManager.Instance.AddTips("现在不在活动时间内！！");
		}
	}
	
	
	/// <summary>
    /// 石头剪子布结果回调函数
    /// </summary>
    /// <param name="eventType">-1表示玩家没有中奖，中奖的话回调传递值为奖池对应的id</param>
    void MoraCallBack(int eventType)
	{		
		Utils.SetActive(mItem.gameObject, false);		
		Destroy(mItem.gameObject);
		mItem = null;
		
		// The result is sent as a byte, so a -1 "no win" result arrives as 255 under C#'s default
		// unchecked conversion.
		RequestFactory.SendMiningRequest(2, (byte)eventType, response.Id);
		OnBack();
	}

	public override void OnBack ()
	{
		// Clears the resource viewer's reference so its countdown ticks stop writing to this
		// closed popup.
		AdviserAltarResourceViewer resoureceViewer = SceneManager.Instance.getSceneViewer<AdviserAltarResourceViewer>(60636);
		if(resoureceViewer != null)
		{
			resoureceViewer.MineDetail = null;
		}		
		
		base.OnBack ();
	}
}
