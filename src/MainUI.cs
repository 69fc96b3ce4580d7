using UnityEngine;
using com.think.data.cache.task;
using com.think.data.cache;
using com.think.data.cache.cd;
using com.think.data.cache.player;
using System.Collections.Generic;
using System;
using com.think.messages;
using com.think.data.function;
using com.think.data.switchScene;
using GameDefine;
using com.think.manager.activite_Server;
using com.think.manager.chat;
using com.think.manager.guide;
using com.think.data.prefab;

public class MainUI : ComponentViewer,IUpdater,IActiviteUpdater,IChatUpdater,PlayerPropertyUpdater,ITaskUpdater, ILastFunctionUpdater, ISecondUpdate
{
	#region Task

	public UILabel labelTaskState;

	public UILabel labelTaskName;

	public UISprite spriteTaskIcon;

	public FunctionNotify taskNotify;

	public iTweenGroup itgTask;

	private QuestNotifyResponse taskResponse;

	#endregion

	#region PlayerProperty

	public UILabel labelPlayerName;

	public UILabel labelPlayerLevel;

	public UILabel labelVipLevel;

	public UILabel labelPlayerFightPower;

    public UILabel labelPlayerState;

	public UILabel labelMoney;

	public UILabel labelGold;

	public UISprite spritePlayerIcon;

	public UISlider sliderExp;

    public UISlider sliderExp2;

	private double exp;

	private double expMax;

	private int lastUpdateDateTime;

	private int updateDateTime=20;

	private int lastUpdateIndex;

    public FunctionNotify notifyCollection { get; set; }

    public FunctionNotify notifyWonderfulActivity { get; set; }

	private string[] playerStates=new string[3];

	#region Detail

	public GameObject parentPlayerDetail;

	public UILabel labelGZ;

	public UILabel labelJW;

	public UILabel labelJY;

	public UILabel labelGJ;

	public UILabel labelLV;

	public UILabel labelYuShi;

	public UILabel labelTongQian;

	public UILabel labelJunLing;

	public UILabel labelJunGong;

	public UILabel labelZW;

	public TweenScale tweenScale;

	#endregion

	#endregion

	#region Chat

	public UISprite spriteChatTip;

    public UILabel labelChat;

	private List<string> chatLists=new List<string>(5);

	private List<byte> chatTypeList=new List<byte>(5);

	private byte currentChatType;

	#endregion

	#region ButtonConfig

	public UIButtonEventScript[] leftButtons;

    public UIButtonEventScript[] rightButtons;

    public UIButtonEventScript[] topButtons;

    public UIButtonEventScript[] bottomButtons;

    public GameObject prefabAwards;

    private AwardsViewScript awards;

	#endregion

    public static MainUI award;
    public GameObject worldInfomation;
    public GameObject Banner;

    /// <summary>
    /// InitButton reads sceneId, so it runs after the base call.
    /// </summary>
    protected override void InitSceneId()
    {
        base.InitSceneId();
        InitButton();
    }

	#region MainUI

	private void Awake()
	{
		award = this;
		// labelLV stays empty until the first level value arrives, and UpdatePlayerProperty uses
		// that empty text to skip the SDK level report for the first value.
		labelLV.text=string.Empty;
	}

	/// <summary>
	/// Unity calls OnDisable before OnDestroy, so all manager subscriptions are gone before these
	/// lists are nulled.
	/// </summary>
	void OnDestroy()
	{
		chatLists.Clear();
		chatLists=null;
		chatTypeList.Clear();
		chatTypeList = null;
	}

	/// <summary>
	/// Every registration here must have a matching unregistration in OnDisable. navipaneIndex is
	/// set back to the activity tab on each enable.
	/// </summary>
	private void OnEnable()
	{
        TaskManager.instance.regist(this);
        ActiviteManager.instance.regist(this, true);
		PlayerManager.instance.Regist(Property.userName, this, true);
		PlayerManager.instance.Regist(Property.icon, this, true);
		PlayerManager.instance.Regist(Property.playerLevel, this, true);
		PlayerManager.instance.Regist(Property.officer_name, this, true);
		PlayerManager.instance.Regist(Property.gold, this, true);
		PlayerManager.instance.Regist(Property.money, this, true);
		PlayerManager.instance.Regist(Property.vipLvl, this, true);
		PlayerManager.instance.Regist(Property.exp, this, true);
		PlayerManager.instance.Regist(Property.expNextLevel, this, true);
		PlayerManager.instance.Regist(Property.fight_capacity, this, true);
        PlayerManager.instance.Regist(Property.game_year, this, true);
        PlayerManager.instance.Regist(Property.population, this, true);
        PlayerManager.instance.Regist(Property.area, this, true);
        PlayerManager.instance.Regist(Property.recruit_money, this, true);
        PlayerManager.instance.Regist(Property.exploit, this, true);
        PlayerManager.instance.Regist(Property.token, this, true);
        PlayerManager.instance.Regist(Property.clan, this, true);
        PlayerManager.instance.Regist(Property.clan_office, this, true);
        SceneManager.Instance.SecondUpdater.Regist(this);
        CDTimeManager.instance.regist(this);
        ChatManager.instance.regist(this, true);
        TaskManager.instance.navipaneIndex = TaskManager.TASK_Activity;
        // There is only one LastFunctionUpdater slot, so the most recently enabled view takes it,
        // and OnDisable clears it without checking who owns it.
        FunctionManager.instance.LastFunctionUpdater = this;
	}

    private void OnDisable()
	{
        TaskManager.instance.unregist(this);
		PlayerManager.instance.Unregist(Property.userName, this);
		PlayerManager.instance.Unregist(Property.icon, this);
		PlayerManager.instance.Unregist(Property.playerLevel, this);
		PlayerManager.instance.Unregist(Property.officer_name, this);
		PlayerManager.instance.Unregist(Property.gold, this);
		PlayerManager.instance.Unregist(Property.money, this);
		PlayerManager.instance.Unregist(Property.vipLvl, this);
		PlayerManager.instance.Unregist(Property.exp, this);
		PlayerManager.instance.Unregist(Property.expNextLevel, this);
		PlayerManager.instance.Unregist(Property.fight_capacity, this);
        PlayerManager.instance.Unregist(Property.game_year, this);
        PlayerManager.instance.Unregist(Property.population, this);
        PlayerManager.instance.Unregist(Property.area, this);
        PlayerManager.instance.Unregist(Property.recruit_money, this);
        PlayerManager.instance.Unregist(Property.exploit, this);
        PlayerManager.instance.Unregist(Property.token, this);
        PlayerManager.instance.Unregist(Property.clan, this);
        PlayerManager.instance.Unregist(Property.clan_office, this);
        SceneManager.Instance.SecondUpdater.Unregist(this);
        ChatManager.instance.unregist(this);
        ActiviteManager.instance.unregist(this);
        CDTimeManager.instance.unregist(this);
        FunctionManager.instance.LastFunctionUpdater=null;
	}

    /// <summary>
    /// Only activity tasks affect notifyWonderfulActivity. Add or Delete can only switch the
    /// highlight on, when the item is in state 2 (the state shown as ready to submit). Update
    /// rescans every activity task and switches it on or off.
    /// </summary>
    public void UpdateItem(IUpdateItem item, UpdateType type)
    {
        if (item != null)
        {
            if (item.GetUpdateItemType() == UpdateItemType.TaskItem)
            {
                TaskItem taskItem = item as TaskItem;
                if (taskItem.Response.QuestType == TaskManager.TASK_Activity)
                {
                    if (notifyWonderfulActivity != null)
                    {
                        bool flag = false;
                        if (type == UpdateType.Add || type == UpdateType.Delete)
                        {
                            if (taskItem.Response.QuestState == 2)
                            {
                                notifyWonderfulActivity.SetState(3, 0, true);
                            }
                        }
                        else if (type == UpdateType.Update)
                        {
                            flag = true;
                        }
                        if (flag)
                        {
                            bool bShow = false;
                            List<IUpdateItem> items = TaskManager.instance.findTaskListByType(TaskManager.TASK_Activity);
                            if (items != null)
                            {
                                foreach (IUpdateItem i in items)
                                {
                                    TaskItem ti = i as TaskItem;
                                    if (ti.Response.QuestState == 2)
                                    {
                                        bShow = true;
                                        break;
                                    }
                                }
                            }
                            if (bShow)
                            {
                                notifyWonderfulActivity.SetState(3, 0, true);
                            }
                            else
                            {
                                notifyWonderfulActivity.CloseHightLight();
                            }
                        }
                    }
                }
            }
            else if (type == UpdateType.Delete && item.GetUpdateItemType() == UpdateItemType.TaskNotifyItem)
            {
                TaskNotifyItem tItem = item as TaskNotifyItem;
                updateTask(tItem.NotifyResponse);
            }
            else if (item.GetUpdateItemType() == UpdateItemType.CDTimeItem)
            {
                CDTimeResponse cdResponse = (item as CDTimeItem).Response;
                // When the type-255 cooldown reaches zero while in scene 50110, a collect request
                // is sent.
                if (cdResponse.Type == 255 && sceneId == 50110 && cdResponse.CdTime == 0)
                {
                    RequestFactory.sendWorldCollectRequest(3, 0);
                }
            }
        }
    }

    /// <summary>
    /// The highlight is only switched on here, never off, and the scan stops at the first activity
    /// task in state 2.
    /// </summary>
    public void UpdateItemList(List<IUpdateItem> items)
    {
        if (items != null)
        {
            foreach (IUpdateItem item in items)
            {
                if (item.GetUpdateItemType() == UpdateItemType.TaskItem)
                {
                    TaskItem taskItem = item as TaskItem;
                    if (taskItem.Response.QuestType == TaskManager.TASK_Activity)
                    {
                        if (taskItem.Response.QuestState == 2)
                        {
                            // Unity's bool conversion treats a destroyed FunctionNotify as false.
                            if (notifyWonderfulActivity)
                            {
                                notifyWonderfulActivity.SetState(3, 0, true);
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

	public void UpdatePlayerProperty(Property p,System.Object value)
	{
		switch(p)
		{
            case Property.userName:
			{
                labelPlayerName.text = Convert.ToString(value);
			}
			break;
            case Property.playerLevel:
			{
                // Only level changes after the first one are reported to the SDK, because labelLV
                // is still empty when the first value arrives.
                if (!string.IsNullOrEmpty(labelLV.text))
                {
                    AndroidGameSdk.enterUI(203, new string[] { "playerLv" }, new System.Object[] { value });
                }

				labelPlayerLevel.text=Convert.ToString(value);
				labelLV.text=labelPlayerLevel.text;
				labelJW.text=Convert.ToString(value);
			}
			break;
            case Property.money:
			{
                labelMoney.text = Utils.dataConversion(Convert.ToInt64(value));
				labelTongQian.text=labelMoney.text;
			}
			break;
            case Property.gold:
			{
				labelGold.text=Convert.ToString(value);
			}
			break;
            case Property.vipLvl:
			{
				labelVipLevel.text=Convert.ToString(value);
			}
			break;
            // exp and expNextLevel can arrive in either order, and each case redraws only when the
            // other value is already nonzero. Example: exp 450 with expMax 1000 gives slider 0.45
            // and the text "450/1000".
            case Property.exp:
			{
                exp = Convert.ToDouble(value);
				if(expMax!=0)
				{
                    sliderExp.sliderValue = (float)(exp / expMax);
                    sliderExp2.sliderValue = sliderExp.sliderValue;
                    labelJY.text = exp + "/" + expMax;
				}
			}
			break;
            case Property.expNextLevel:
			{
                // The value passes through float before it is stored, so large values are rounded
                // to float precision.
                expMax =(float)Convert.ToDouble(value);
				if(exp!=0)
				{
                    sliderExp.sliderValue = (float)(exp / expMax);
                    sliderExp2.sliderValue = sliderExp.sliderValue;
                    labelJY.text = exp + "/" + expMax;
				}
			}
            break;
            case Property.icon:
            {
                spritePlayerIcon.spriteName = Convert.ToString(value);
            }
            break;
            case Property.fight_capacity:
            {
                labelPlayerFightPower.text = Convert.ToString(value);
            }
            break;
            case Property.game_year:
            {
                playerStates[0] = Convert.ToString(value);
                setPlayerState(0);
            }
            break;
            case Property.population:
            {
                playerStates[1] = Convert.ToString(value);
                setPlayerState(1);
            }
            break;
            case Property.area:
            {
                playerStates[2] = Convert.ToString(value);
                setPlayerState(2);
            }
            break;
            case Property.officer_name:
            {
                labelGZ.text = Convert.ToString(value);
            }
            break;
            case Property.exploit:
            {
                labelJunGong.text = Convert.ToString(value);
            }
            break;
            case Property.token:
            {
                labelJunLing.text = Convert.ToString(value);
            }
            break;
            case Property.recruit_money:
            {
                labelYuShi.text = Convert.ToString(value);
            }
            break;
            case Property.clan:
            {
                labelGJ.text = Convert.ToString(value);
                // Clan ids 0–3 are replaced with a display name; any other value is left as its
                // number text.
                switch(labelGJ.text)
                {
                    case "0":
                    labelGJ.text = "无";
                    break;
                    case "1":
                    labelGJ.text = "魏国";
                    break;
                    case "2":
                    labelGJ.text = "蜀国";
                    break;
					case "3":
					labelGJ.text = "吴国";
					break;
                }
				break;
            }
            case Property.clan_office:
            {
                labelZW.text = Convert.ToString(value);
            }
            break;
		}
	}

    /// <summary>
    /// Counts calls and moves to the next of four slots on every 21st call, since the
    /// post-increment compares 0..20 against updateDateTime = 20. Slots 0–2 are the cached states
    /// and slot 3 is the clock; the slot wraps from 3 back to 0.
    /// </summary>
    public void OnUpdate()
    {
        if (lastUpdateDateTime++ >= updateDateTime)
        {
            lastUpdateIndex++;
            if (lastUpdateIndex>3)
            {
                lastUpdateIndex = 0;
            }
            setPlayerState(lastUpdateIndex);
        }

        // While slot 3 is current, the clock text is rewritten on every call, not only when the
        // slot changes.
        if (lastUpdateIndex == 3)
        {
            labelPlayerState.text = Utils.getCurrentTimeHHMMSS();
        }
    }

    /// <summary>
    /// Resetting the counter means a slot set by a property update also gets a full dwell time.
    /// lastUpdateIndex is not changed here, so the rotation carries on from its previous slot.
    /// </summary>
    private void setPlayerState(int index)
    {
        if (index < 3)
        {
            labelPlayerState.text = playerStates[index];
        }
        else
        {
            labelPlayerState.text = Utils.getCurrentTimeHHMMSS();
        }
            
        lastUpdateDateTime=0;
    }

    /// <summary>
    /// Ignored on the world map. The response and the resulting label texts are stored in
    /// GameCache, so OnTask and ShowIcon can restore them later.
    /// </summary>
    private void updateTask(QuestNotifyResponse resp)
	{
        if (!GameCache.IsWorldMap)
        {
            taskResponse = resp;
            GameCache.taskResponse = resp;

            labelTaskName.text = taskResponse.QuestName;
            if (taskResponse.QuestState == 2)
            {
                
                labelTaskState.text = "[22ff00]提交任务[-]";
                TweenScale tween = labelTaskState.gameObject.GetComponent<TweenScale>();

                // The old pulse tween is destroyed before a new one is added, so repeated state-2
                // notifications never stack tweens on the label.
                if (tween != null)
                {
                    GameObject.DestroyImmediate(tween);
                }
                tween = labelTaskState.gameObject.AddComponent<TweenScale>();
                tween.duration = 0.4f;
                tween.style = UITweener.Style.PingPong;
                tween.from = new Vector3(26f, 26f, 1f);
                tween.to = new Vector3(28f, 28f, 1f);
            }
            else
            {
                labelTaskState.text = "[ff4200]未完成[-]";
                TweenScale tween = labelTaskState.gameObject.GetComponent<TweenScale>();

                if (tween != null)
                {
                    GameObject.DestroyImmediate(tween);
                }
            }


            if (taskResponse.QuestIcon!=0)
            {
                Utils.SetActive(spriteTaskIcon.gameObject, true);
                spriteTaskIcon.spriteName = Convert.ToString(taskResponse.QuestIcon);
            }
            else
            {
                Utils.SetActive(spriteTaskIcon.gameObject, false);
            }
            if (taskResponse.QuestState == 2)
            {
                taskNotify.SetState(3, 0, true);
            }
            else
            {
                taskNotify.CloseHightLight();
            }
            // The stored texts include the color markup, and ShowIcon writes them back exactly as
            // stored.
            GameCache.taskName = labelTaskName.text;
            GameCache.taskState = labelTaskState.text;
        }
	}

	/// <summary>
	/// A task in state 2 is submitted. Any other state opens scene 60019 with the quest type as its
	/// selected tab. If there is no local response, the cached one is adopted and the method runs
	/// once more, which cannot loop because taskResponse is then non-null.
	/// </summary>
	private void OnTask()
	{
        if (!GameCache.IsWorldMap)
        {
            if (taskResponse != null)
            {
                if (taskResponse.QuestState == 2)
                {
                    RequestFactory.GetQuestRequest(1, taskResponse.QuestType, taskResponse.QuestID);
                    GuideManager.instance.setTask(taskResponse.QuestID, 3);
                    itgTask.OnStart();
                }
                else
                {
                    if (GameCache.SceneNavipaneIndexs.ContainsKey(60019))
                    {
                        GameCache.SceneNavipaneIndexs[60019] = taskResponse.QuestType;
                    }
                    else
                    {
                        GameCache.SceneNavipaneIndexs.Add(60019, taskResponse.QuestType);
                    }
                    TaskManager.instance.navipaneIndex = taskResponse.QuestType;
                    SceneManager.Instance.loadScene(60019);
                }
            }
            else
            {
                if (GameCache.taskResponse != null)
                {
                    taskResponse = GameCache.taskResponse;
                    OnTask();
                }
            }
        }
	}
	#region Detail

	/// <summary>
	/// The finish callback is cleared so that opening does not run EndCloseDetail when the tween
	/// ends.
	/// </summary>
	private void openDetail(GameObject o)
	{
        tweenScale.callWhenFinished =null;
        Utils.SetActive(parentPlayerDetail, true);
        tweenScale.Play(true);
	}

	private void closeDetail(GameObject o)
	{
        // The panel is hidden only after the reverse tween finishes. This string must match the
        // method name.
        tweenScale.callWhenFinished = "EndCloseDetail";
        tweenScale.Play(false);
	}

	private void EndCloseDetail()
	{
        Utils.SetActive(parentPlayerDetail, false);
	}

	#endregion

	#endregion

	#region Chat

	private void InitChat()
	{
		labelChat.text=string.Empty;
	}

	public byte getChatType()
	{
		return ChatManager.ALL_CHAT;
	}

	/// <summary>
	/// An empty labelChat means nothing is on screen, so the message is shown at once; otherwise it
	/// is queued. chatLists and chatTypeList are parallel queues and must always be added to and
	/// removed from in pairs.
	/// </summary>
	public void UpdateChat(ChatResponse response)
	{
		if(string.IsNullOrEmpty(labelChat.text))
		{
			AddChat(response.Content);
			currentChatType=response.ChatType;
		}
		else
		{
			chatLists.Add(response.Content);
			chatTypeList.Add(response.ChatType);
		}
	}

	private void StopChatTip()
	{
		Utils.SetActive(spriteChatTip.gameObject,false);
		startChatTip=false;
	}

	/// <summary>
	/// The label is cleared even when the queue is empty, so the next UpdateChat shows its message
	/// immediately instead of queueing it.
	/// </summary>
	private void AddChatByTime()
	{
		labelChat.text=string.Empty;
		if(chatLists.Count>0)
		{
			AddChat(chatLists[0]);
			chatLists.RemoveAt(0);

			currentChatType=chatTypeList[0];
			chatTypeList.RemoveAt(0);
		}
	}

	/// <summary>
	/// Every shown message must end in exactly one of two callbacks, or the queue stops draining.
	/// Text of 3 or more lines scrolls up and then calls EndChatPosition; shorter text stays for
	/// 2.5 s. Example: 4 lines scroll to y = 120 over 4.8 s, after a 2 s delay.
	/// </summary>
	private void AddChat(string msg)
	{
		labelChat.text=msg;
		if(labelChat.relativeSize.y>=3)
		{
			TweenPosition tp = labelChat.gameObject.AddComponent<TweenPosition>();
			Vector3 tv=Vector3.zero;
			tv.z=-0.5f;
			tp.from=tv;
			tv=Vector3.zero;
			tv.z=-0.5f;
			tv.y=labelChat.relativeSize.y*30;
			tp.to=tv;
			tp.delay=2.0f;
			tp.duration=labelChat.relativeSize.y*1.2f;
			tp.eventReceiver=gameObject;
			tp.callWhenFinished="EndChatPosition";
		}
		else
		{
			Invoke("AddChatByTime",2.5f);
		}
	}

	/// <summary>
	/// The tween is removed so the next long message gets a fresh one starting from the reset
	/// position. Clearing currentChatType stops OnChat from preselecting a tab for a message that
	/// is gone.
	/// </summary>
	private void EndChatPosition()
	{
		labelChat.text=string.Empty;
		TweenPosition tp = labelChat.gameObject.GetComponent<TweenPosition>();
		if(tp!=null)
		{
			GameObject.DestroyImmediate(tp);
		}
		Vector3 tv=Vector3.zero;
		tv.z=-0.5f;
		labelChat.transform.localPosition = tv;
		currentChatType=0;
		Invoke("AddChatByTime",0.2f);
	}

	/// <summary>
	/// A nonzero currentChatType selects the matching tab (0–3) of scene 60055 and is then cleared.
	/// With 0 the scene opens with its existing selection. Broadcast types need at least four navi
	/// items.
	/// </summary>
	private void OnChat()
	{
		SceneItem si = SceneSwitchManager.instance.GetSceneItem(60055);
        if (si != null && currentChatType != 0)
		{
            switch (currentChatType)
            {
                case (byte)ChatType.World://世界
                    {
                        int index = 0;
                        si.NaviPaneItems[index].Selection = true;
                        for (int i = 0, len = si.NaviPaneItems.Count; i < len; i++)
                        {
                            if (i != index)
                            {
                                si.NaviPaneItems[i].Selection = false;
                            }
                        }
                    }
                    break;
                case (byte)ChatType.Country://国家
                    {
                        int index = 1;
                        si.NaviPaneItems[index].Selection = true;
                        for (int i = 0, len = si.NaviPaneItems.Count; i < len; i++)
                        {
                            if (i != index)
                            {
                                si.NaviPaneItems[i].Selection = false;
                            }
                        }
                    }
                    break;
                case (byte)ChatType.Private://私聊
                    {
                        int index = 2;
                        si.NaviPaneItems[index].Selection = true;
                        for (int i = 0, len = si.NaviPaneItems.Count; i < len; i++)
                        {
                            if (i != index)
                            {
                                si.NaviPaneItems[i].Selection = false;
                            }
                        }
                    }
                    break;
                case (byte)ChatType.BroadCast://广播
                case (byte)ChatType.BroadcastMsg:
                    {
                        int index = 3;
                        si.NaviPaneItems[index].Selection = true;
                        for (int i = 0, len = si.NaviPaneItems.Count; i < len; i++)
                        {
                            if (i != index)
                            {
                                si.NaviPaneItems[i].Selection = false;
                            }
                        }
                    }
                    break;
            }
			currentChatType=0;
		}
        SceneManager.Instance.loadScene(60055);
	}

	#endregion

	//Last
	public void UpdateLastFunction(FunctionItem item)
	{
        // topButtons[4] is also filled from group 1 in InitButton; this call overwrites that slot
        // with the last-used function.
        SetButton(topButtons[4],item);
	}

	#region ButtonConfig

	/// <summary>
	/// Function groups map to button rows: 7 to left, 1 to top, 2 to bottom, 3 to right. Items
	/// beyond a row's button count are dropped.
	/// </summary>
	private void InitButton()
	{
		int index=0;
		List<FunctionItem> data=FunctionManager.instance.getFunctions(7);
		foreach(FunctionItem fi in data)
		{
			if(index<leftButtons.Length)
			{
				SetButton(leftButtons[index++],fi);
			}
		}

		index=0;
        data.Clear();
		data=FunctionManager.instance.getFunctions(1);
		foreach(FunctionItem fi in data)
		{
            if (index < topButtons.Length)
            {
                SetButton(topButtons[index++], fi);
            }
		}

		index=0;
        data.Clear();
		data=FunctionManager.instance.getFunctions(2);
		foreach(FunctionItem fi in data)
		{
			if(index<bottomButtons.Length)
			{
				SetButton(bottomButtons[index++],fi);
			}
		}

        index = 0;
        data.Clear();
        data = FunctionManager.instance.getFunctions(3);
        // Removing from the list inside foreach invalidates the enumerator, so the break right
        // after Remove is required; continuing the loop would throw.
        foreach (FunctionItem fi in data)
        {
            if (fi.SceneId == sceneId)
            {
                data.Remove(fi);
                break;
            }
        }
        //开启屯垦不显示屯垦按钮
        if (sceneId == 50114)
        {
            // Same rule as above: at most one removal, then break out before the enumerator moves
            // on.
            foreach (FunctionItem fi in data)
            {
                if (fi.SceneId == 60070)
                {
                    data.Remove(fi);
                    break;
                }
            }
        }

        // In scene 50110 the collect entry (event 90005) is hidden while the type-255 cooldown is
        // running or ConquerCurrentMapId is 2 or less. Otherwise the parent is told that
        // collecting is possible.
        if (sceneId == 50110)
        {
            CDTimeResponse cdResponse = CDTimeManager.instance.GetCDTimeResponseByType(255);
            bool canCollect=cdResponse==null || cdResponse.CdTime == 0;
            if (!canCollect ||PlayerManager.instance.ConquerCurrentMapId<=2)
            {
                // Same rule: one removal, then break out of the foreach.
                foreach (FunctionItem fi in data)
                {
                    if (fi.Event == 90005)
                    {
                        data.Remove(fi);
                        break;
                    }
                }
            }
            else if(ParentViewer!=null)
            {
                ParentViewer.gameObject.SendMessage("UpdateCollectState",canCollect,SendMessageOptions.DontRequireReceiver);
            }
            GameCache.IsYuanZhen = false;
            Utils.SetActive(rightButtons[rightButtons.Length-2].gameObject, true);
        }

        // Right buttons with no item are hidden, and any active highlight on them is closed first.
        if (data.Count < rightButtons.Length)
        {
            for (int i = data.Count, len = rightButtons.Length; i < len; i++)
            {
                if (Utils.IsActive(rightButtons[i].gameObject))
                {
                    FunctionNotify fn = rightButtons[i].GetComponent<FunctionNotify>();
                    if (fn != null)
                    {
                        fn.CloseHightLight();
                    }
                }
                Utils.SetActive(rightButtons[i].gameObject, false);
            }
        }

		foreach(FunctionItem fi in data)
		{
            if (index < rightButtons.Length)
            {
                // Event 90201 always goes to slot 3. index still advances, so the items that
                // follow keep their positions.
                if (fi.Event == 90201)
                {
                    SetButton(rightButtons[3], fi);
                    index++;
                }
                else
                {
                    SetButton(rightButtons[index++], fi);
                }
                
            }
		}

        // ShowIcon runs last because it re-shows the second-to-last right button unless IsYuanZhen
        // is set.
        resetAwardButton();
        if (GameCache.IsYuanZhen)
        {
            HideShiliButton();
        }

        ShowIcon();
    }

	private void OnChangeNotifyState(FunctionNotify notify)
	{
        FunctionButtonViewScript fbvs = notify.GetComponent<FunctionButtonViewScript>();

		if(fbvs!=null)
		{
            fbvs.PlayAddButtonAnimation();
		}
	}

	/// <summary>
	/// A null button or item is ignored. Every button must carry a FunctionNotify. Its highlight is
	/// closed only when the button gets a different notify id, so a button that keeps its function
	/// keeps its highlight.
	/// </summary>
	private void SetButton(UIButtonEventScript button,FunctionItem fi)
	{
        if (button == null || fi==null)
        {
            return;
        }

		button.receiver=gameObject;
		button.keyEvent=fi.Event;
		Utils.SetActive(button.gameObject,true);
		
		button.spriteBackground.spriteName=Convert.ToString(fi.Icon);

        FunctionNotify fn = button.GetComponent<FunctionNotify>();
        if (fn.functionId != fi.Notify)
        {
            fn.CloseHightLight();
        }
        fn.FunctionId = fi.Notify;

        //采集时间
        if (fi.Event == 90005)
        {
            CDTimeResponse cdResponse = CDTimeManager.instance.GetCDTimeResponseByType(255);
            if (cdResponse == null || cdResponse.CdTime==0)
            {
                fn.SetState(3,0,true);
            }
            else
            {
                fn.SetState(0,0,true);
            }
            
            notifyCollection = fn;
        }
        else if (fi.Event == 90002)
        {
            int quest_id = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.vip_quest_id));
            int vip_level = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.vipLvl));

            // This is equivalent to vip_level == 0 || quest_id != 0.
            if (vip_level == 0 || (vip_level != 0 && quest_id != 0))
            {
                fn.hightLightType = 3;
                fn.createHightLight();
            }
        }
        else if (fi.Event == 60074)
        {
            notifyWonderfulActivity = fn; ;
        }
	}

    /// <summary>
    /// topButtons[1] is the award slot and takes the first entry of function group 10, which must
    /// not be empty while awards exist. The award view is created once and reused. After Destroy,
    /// Unity reports it as null, so the next award creates a new one.
    /// </summary>
    public void resetAwardButton()
    {
        int dataIndex = 1;
        if (GameCache.awards != null && GameCache.awards.Count>0)
        {
            FunctionItem fi = FunctionManager.instance.getFunctions(10)[0];
            Utils.SetActive(topButtons[dataIndex].gameObject, true);
            SetButton(topButtons[dataIndex], fi);
            if (awards == null)
            {
                GameObject go = Utils.getInst(topButtons[dataIndex].gameObject, prefabAwards);
                awards = go.GetComponent<AwardsViewScript>();
                awards.mParnt = gameObject;
            }
        }
        else
        {
            Utils.SetActive(topButtons[dataIndex].gameObject, false);
            if (awards != null)
            {
                Utils.SetActive(awards.gameObject, false);
                Destroy(awards.gameObject);
                SceneManager.Instance.closeHightLight(10086);
            }
        }
    }

    public void AddAwardLight()
    {
        if (awards != null)
        {
            SceneManager.Instance.createHighLight(10086, awards.gameObject.transform.parent, 2, 0, 0);
        }
    }

    public void CloseAwardLight()
    {
        SceneManager.Instance.closeHightLight(10086);
    }

    //点击事件
	private void OnFunction(int keyEvent)
	{
		FunctionManager.instance.OnFunction(keyEvent);
        if (keyEvent == 90005)
        {
            if (notifyCollection)
            {
                Utils.SetActive(notifyCollection.gameObject,false);
            }
        }
        else if (keyEvent == 90101)
        {
            StopChatTip();
        }
	}

    private void OnRecharge()
    {
        FunctionManager.instance.OnFunction(90002);
    }

    /// <summary>
    /// Only applies when tempCountryId &gt; 0. The second-to-last right button is the country
    /// button. On the world map the last right button is rewired to ShowShaDiBang; elsewhere it is
    /// unwired and hidden, and the cached task labels are restored.
    /// </summary>
    public void ShowIcon()
    {
        if (GameCache.tempCountryId > 0)
        {
            if (!GameCache.IsYuanZhen)
            {
                Utils.SetActive(rightButtons[rightButtons.Length-2].gameObject, true);
            }
            if (!GameCache.IsWorldMap)
            {
                rightButtons[rightButtons.Length - 2].transform.FindChild("Sprite (10105)").GetComponent<UISprite>().spriteName = "20856";
                for (int i = 0; i < rightButtons.Length; i++)
                {
                    if (i == rightButtons.Length - 1)
                    {
                        rightButtons[i].receiver = null;
                        rightButtons[i].functionName = string.Empty;
                        rightButtons[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        rightButtons[i].gameObject.SetActive(true);
                    }
                }
                for (int i = 0; i < leftButtons.Length; i++)
                {
                    leftButtons[i].gameObject.SetActive(true);
                }
                worldInfomation.SetActive(false);
                if (GameCache.taskName != null)
                {
                    this.labelTaskName.text = GameCache.taskName;
                }
                if (GameCache.taskState != null)
                {
                    this.labelTaskState.text = GameCache.taskState;
                }
                topBack.gameObject.SetActive(true);
                topBack.spriteName = "10014";
                topBack.MakePixelPerfect();
                if (bannerGo != null)
                {
                    Utils.SetActive(bannerGo, false);
                }
                Utils.SetActive(taskNotify.gameObject,true);
            }
            else if (GameCache.IsWorldMap)
            {
                rightButtons[rightButtons.Length - 2].transform.FindChild("Sprite (10105)").GetComponent<UISprite>().spriteName = "20857";
                for (int i = 0; i < rightButtons.Length; i++)
                {
                    if (i == rightButtons.Length - 1)
                    {
                        rightButtons[i].receiver = gameObject;
                        rightButtons[i].functionName = "ShowShaDiBang";
                        rightButtons[i].gameObject.SetActive(true);
                    }
                    else if(i!=rightButtons.Length-2)
                    {
                        rightButtons[i].gameObject.SetActive(false);
                    }
                }
                for (int i = 0; i < leftButtons.Length; i++)
                {
                    leftButtons[i].gameObject.SetActive(false);
                }
                worldInfomation.SetActive(true);
            }
        }
        else
        {
            Utils.SetActive(rightButtons[rightButtons.Length-2].gameObject, false);
        }
    }

    public void HideShiliButton()
    {
        Utils.SetActive(rightButtons[rightButtons.Length-2].gameObject, false);
    }

    private void ShowShaDiBang()
    {
        RequestFactory.SendClanRankingRequest(3, 0, 0);
    }

    private void BuyAddtion()
    {
        // The request is sent only once the local countdown has reached zero.
        if (cdTime <= 0)
        {
            RequestFactory.SendClanRequest(14, 0, null, null, 0, 0, 0);
        }
    }

    /// <summary>
    /// Only runs while isGeted is true, which ShowCountryInfro sets for an unclaimed reward. The
    /// floating label it creates is removed by EndAwardTip when its move ends.
    /// </summary>
    private void GetGuoJiaJiangli()
    {
        if (isGeted) 
        {
            GameCache.IsShowYun = false;
            RequestFactory.SendClanRequest(13, 0, null, null, 0, 0, 0);
            GameObject go = new GameObject("Label - Award");
            go.layer = gameObject.layer;
            go.transform.parent = transform;
            UILabel jiangliContent = go.AddComponent<UILabel>();
            jiangliContent.font = labelTaskState.font;
            jiangliContent.transform.localScale = new Vector3(32, 32, 1);
            jiangliContent.transform.localPosition = new Vector3(0, 40, -0.5f);
            jiangliContent.color = Color.yellow;
            jiangliContent.effectStyle = UILabel.Effect.Shadow;
            jiangliContent.effectColor = Color.black;
            jiangliContent.depth = 20;
            jiangliContent.text = content;

            TweenPosition tpCl = jiangliContent.gameObject.AddComponent<TweenPosition>();
            tpCl.from = new Vector3(-160,-220,-0.5f);
            tpCl.to = new Vector3(-160, -150, -0.5f);
            tpCl.method = UITweener.Method.EaseInOut;
            tpCl.duration = 1f;
            tpCl.eventReceiver = gameObject;
            tpCl.callWhenFinished = "EndAwardTip";

            TweenAlpha tpAl = jiangliContent.gameObject.AddComponent<TweenAlpha>();
            tpAl.from = 0.01f;
            tpAl.to = 1;
            tpAl.duration = 0.3f;
        }
    }

    private void EndAwardTip(TweenPosition tp)
    {
        GameObject g = tp.gameObject;
        TweenPosition tpL = g.GetComponent<TweenPosition>();
        DestroyImmediate(tpL);
        TweenScale tpS = g.GetComponent<TweenScale>();
        DestroyImmediate(tpS);
        Destroy(g, 0.2f);
    }

    /// <summary>
    /// GetState 1 marks the reward as claimed and 0 as claimable; any other value leaves isGeted
    /// unchanged. The task labels are cleared here, and ShowIcon restores them from GameCache.
    /// </summary>
    public void ShowCountryInfro(OpenWorldMapResponse response)
    {
        m_countryCount.text = "拥有州郡：" + response.ProvNum.ToString() + "座";
        m_gongxian.text = "国库资源：" + response.ClanRes.ToString()+ "/天";
        m_zhiyuan.text = "个人贡献：" + response.Contribute.ToString()+"/天";

        content = "贡献+" + response.Contribute.ToString();

        if (response.GetState == 1)//已领取
        {
            isGeted = false;
            m_GetButton.transform.FindChild("Label").GetComponent<UILabel>().text = "已领取";
        }
        else if (response.GetState == 0)
        {
            isGeted = true;
            m_GetButton.transform.FindChild("Label").GetComponent<UILabel>().text = "领取";
        }
        AddCountryBanner(response.ClanId);

        labelTaskState.text = string.Empty;
        labelTaskName.text = string.Empty;
        topBack.spriteName = "10013";
        topBack.gameObject.SetActive(false);
        topBack.MakePixelPerfect();
        topBack.transform.localScale = new Vector3(270, 42, 0);
        Utils.SetActive(taskNotify.gameObject, false);
    }

    /// <summary>
    /// The prefab id is 72039 plus the clan id, for example clan 2 gives 72041. The previous banner
    /// is destroyed first, so only one exists at a time.
    /// </summary>
    private void AddCountryBanner(int type)
    {
        int prefabId = 72039 + type;
        bannerPrefab= PrefabComponentManager.instance.GetPrefabComponent(prefabId) as GameObject ;

        if(bannerGo!=null)
        {
            Destroy(bannerGo);
            bannerGo = null;
        }
        bannerGo= Utils.getInst(Banner , bannerPrefab);
        Utils.SetActive(bannerGo.transform.FindChild("QiZi_UI/Bone01").gameObject,false);
    }

    int cdTime;

    /// <summary>
    /// CancelInvoke comes before InvokeRepeating so repeated calls never run two timers at once.
    /// </summary>
    public void ShowAddtionCdTime(int time)
    {
        if(time>0)
        {
            cdTime = time;
            CancelInvoke("UpdateCdTime");
            InvokeRepeating("UpdateCdTime", 0.0f,1.0f);
            m_zhiyuan.color = Color.red;
        }
        else
        {
            m_addtion.text = "未使用";
            m_zhiyuan.color = new Color(1f, 0.925f, 0.8157f);
        }
    }

    /// <summary>
    /// Shows the value and then decrements it. Example: 3 shows 3, 2 and 1 at 0, 1 and 2 s, and
    /// resets the text on the tick at 3 s.
    /// </summary>
    void UpdateCdTime()
    {
        if(cdTime > 0)
        {
            m_addtion.text = Utils.GetDurationTimeString6(cdTime--);
        }
        else
        {
            m_addtion.text = "未使用";
            m_zhiyuan.color = new Color(1f, 0.925f, 0.8157f);
            CancelInvoke("UpdateCdTime");
        }
    }

    public byte GetActiviteLevel()
    {
        return 0;
    }

    /// <summary>
    /// aItem holds one activity at a time. Add replaces it when the slot is empty, the new level is
    /// higher, or the id is the same (a refresh). Del clears it only when the ids match.
    /// </summary>
    public void UpdateActiviteUpdate(SkipHintItem item, ActiviteType activiteType)
    {
        if(activiteType == ActiviteType.Add)
        {
            if(aItem.Response == null)
            {
                Utils.SetActive(aItem.gameObject, true);             
                aItem.Response = item.Response;
            }
            else if(item.Response.Level > aItem.Response.Level || item.Response.Id == aItem.Response.Id)
            {
                Utils.SetActive(aItem.gameObject, true);
                aItem.Response = item.Response;
            }
        }
        else if(activiteType == ActiviteType.Del)
        {
            if(aItem.Response != null && aItem.Response.Id == item.Response.Id)
            {
                OnDelActivite();
            }
        }
    }
	//显示银两
	public static void SdkCallBackDisplay(float value) 
	{
		if(award!=null && award.labelGold!=null)
		{
			float val=float.Parse(award.labelGold.text);
			award.labelGold.text=(val+value).ToString();
		}
	}

    public ActiviteItemScript aItem;

    bool startChatTip;

    public UILabel m_countryCount;
    public UILabel m_zhiyuan;
    public UILabel m_gongxian;
    public UILabel m_addtion;
    public GameObject m_GetButton;

    string content;

    private GameObject bannerPrefab;
    private GameObject bannerGo;

    public UISprite topBack;

    private bool isGeted;

    /// <summary>
    /// The manager entry is removed while Response is still set, because its id is needed for the
    /// removal.
    /// </summary>
    internal void OnDelActivite()
    {
        if (aItem.Response != null)
        {
            ActiviteManager.instance.RemoveSkipHintItem(aItem.Response.Id);
        }
        Utils.SetActive(aItem.gameObject, false);
        aItem.Response = null;
    }

	#endregion
	
}
