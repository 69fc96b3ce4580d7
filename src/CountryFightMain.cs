/*
 * Drives the in-battle HUD of the country fight. Server data is pushed in through property setters
 * that update the banners, the countdown, buff icons, score and contribution labels, and HP. Timed
 * work such as the countdown, the buff-arrival effects, the HP tip and chat scrolling runs through
 * Invoke and InvokeRepeating, and pending calls are cancelled before they are restarted. Incoming
 * buffs and chat lines are queued and shown one at a time. Button handlers send clan-fight
 * requests or open detail scenes, and the setters refresh those scenes when they are already open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.think.data.cache.player;
using com.think.data.prefab;
using com.think.data.switchScene;
using com.think.manager.dialog;
using com.think.messages;
using UnityEngine;
using com.think.manager.chat;

public class CountryFightMain : MonoBehaviour, com.think.manager.chat.IChatUpdater
{
    public UISprite[] spriteBanners;
    public UILabel labelFightToke;
    public UILabel LabelInspire;
    public UILabel LabelInspire2;
    public UISprite spritePlayerIcon;
    public UIGrid gridBuff;

    /// <summary> 聊天信息 /// </summary>
    public TweenPosition tweenChat;
    public UILabel labelChat;
    public UILabel labelChatTip;
    /// <summary>
    /// Whether the chat panel is tweened open. It is flipped by OnInspire case 4 and read by
    /// OnChatMove to show or hide the chat tip.
    /// </summary>
    private bool chatOpen = false;

    /// <summary>
    /// FIFO of chat texts waiting while the label is busy. The capacity of 5 is only an initial
    /// size, and the list grows as needed.
    /// </summary>
    List<string> chatLists = new List<string>(5);

    /// <summary> 连杀特效 /// </summary>
    public GameObject KillFireEffect;

    public GameObject attackBannerEffect;
    public GameObject defenceBannerEffect;

    public ActiveTweenGroup aKill;

    public UILabel[] labelFightScore;

    /// <summary> 战斗时间计时器 /// </summary>
    private int fightTimeValue;

    public UIButtonEventScript[] functionButtons;

    /// <summary>
    /// Stays false until the first PlayerHpValue set, so the first value only initialises HP and
    /// does not spawn a gain or loss number.
    /// </summary>
    private bool isInit = false;

    /// <summary> 人物血量 /// </summary>

    public UISlider sliderHp;
    /// <summary>
    /// Last HP value received; the slider ratio and the AddHp difference are computed from it.
    /// </summary>
    private float playerHp;

    public UnityEngine.GameObject prfabsBuffEffect;
    public UnityEngine.GameObject prfabsBuffEffect2;
    public UnityEngine.Transform transBuffEffect;

    /// <summary> 加血文本提示框 /// </summary>
    public UnityEngine.GameObject objAddHpTip;

    public UILabel labelGongXian;

    public UnityEngine.Transform tranAddHp;
    public UnityEngine.Transform tranAddHp2;

    public UILabel lableFightTime;

    public CountryFightMapViewer MParnt { get; set; }

    public float PlayerMaxHp { get; set; }

    public float PlayerHpValue
    {
        set
        {
            // Acts only on a changed value. For example, going from 800 to 650 spawns −150 under
            // tranAddHp2 and sets the slider to 650/PlayerMaxHp, so PlayerMaxHp must be set
            // beforehand.
            if (this.playerHp != value)
            {
                if (isInit)
                {
                    AddHp((int)(value - this.playerHp));
                }
                this.playerHp = value;
                this.sliderHp.sliderValue = this.playerHp / PlayerMaxHp;
                Utils.SetActive(objAddHpTip, true);
                // Cancelling first keeps the tip open until closeAddHpTime seconds after the
                // latest change, not the first one.
                CancelInvoke("CloseAddHpTip");
                Invoke("CloseAddHpTip", this.closeAddHpTime);
            }
            isInit = true;
        }
    }

    /// <summary>
    /// 加血、减血后3秒自动关闭tips时间
    /// </summary>
    private float closeAddHpTime = 3f;

    private void Start()
    {
        // Registers this object as a chat updater, so ChatManager can deliver country chat through
        // UpdateChat, with the type reported by getChatType.
        ChatManager.instance.regist(this, true);
    }

    private void CloseAddHpTip()
    {
        Utils.SetActive(objAddHpTip, false);
    }

    public string CountryFightNotice
    {
        set
        {
            // Forwards the text to the parent map viewer as a notice tip; MParnt must already be
            // assigned.
            MParnt.AddViewTip2(Param.COUNTRY_FIGHT_NOTICE, this.MParnt.gameObject, value);
        }
    }

    private ClanFightMapResponse response;

    public ClanFightMapResponse Response
    {
        get
        {
            return this.response;
        }
        set
        {
            this.response = value;
            if (this.response.__isset.clanFightPlayerSelfResponse)
            {
                // The kill count is only updated when the self-player part is present in the
                // response.
                this.KillNum = this.response.ClanFightPlayerSelfResponse.WinnerKillNum;
            }
            // Clan ids index bannerName from 1, so clan id 1 uses bannerName[0].
            spriteBanners[0].spriteName = GameCache.bannerName[this.response.AttackClanId - 1];
            spriteBanners[1].spriteName = GameCache.bannerName[this.response.DefendClanId - 1];
            if (this.response.__isset.count_down)
            {
                this.fightTimeValue = this.response.Count_down;
                if (fightTimeValue <= 30)
                {
                    lableFightTime.color = Color.red;
                }
                else
                {
                    lableFightTime.color = Color.green;
                }

                // Re_type 0 shows the bare countdown, while any other value appends the
                // before-battle suffix to it.
                if (this.response.Re_type == 0)
                {
                    this.timeTie = string.Empty;
                }
                else
                {
                    this.timeTie = "([ffa800]后开战[-])";
                }
                // 开始倒计时
                CancelInvoke("UpdateCountryFightTime");
                InvokeRepeating("UpdateCountryFightTime", 0, 1);
            }

            this.spritePlayerIcon.spriteName = Convert.ToString(PlayerManager.instance.GetProperty(Property.icon));
        }
    }

    private string timeTie = "([ffa800]后开战[-])";

    private void UpdateCountryFightTime()
    {
        // Shows the value and then decrements it: starting from 3, the label reads 3, 2 and 1, and
        // the ticker stops once the value reaches 0. At that point Re_type 1 sends the start-fight
        // request.
        this.lableFightTime.text = Utils.GetDurationTimeString(fightTimeValue--) + this.timeTie;
        if (fightTimeValue <= 0)
        {
            CancelInvoke("UpdateCountryFightTime");

            //开始战斗
            if (this.response.Re_type == 1)
            {
                RequestFactory.SendClanFightRequest(0, 0);
            }
        }

        // Turns the label red when a countdown that started above 30 reaches 30.
        if (fightTimeValue == 30)
        {
            lableFightTime.color = Color.red;
        }
    }

    public void SetFightScore(int attackIntegral, int defendIntegral)
    {
        labelFightScore[0].text = Convert.ToString(attackIntegral);
        labelFightScore[1].text = Convert.ToString(defendIntegral);
    }

    private int killNum = 0;

    public int KillNum
    {
        set
        {
            // The kill count only grows, so setting 12 and then 9 keeps 12.
            if (value > this.killNum)
            {
                this.killNum = value;
            }
        }
    }

    private bool isOnOpenUi = false;

    private void OnOpenUi()
    {
        this.isOnOpenUi = true;
        // The kill-streak fire effect shows only at 10 or more kills.
        Utils.SetActive(KillFireEffect, this.killNum >= 10 && isOnOpenUi);
    }

    public ClanFightPlayerBuffResponse BuffResponse2
    {
        set
        {
            // Adds a buff icon at once, and only for buffs that still have remaining time.
            if (value.RemainingTime != 0)
            {
                InitFightBuff(value, true);
            }
        }
    }

    private List<CountryFightBufferItem> buffLists = new List<CountryFightBufferItem>();

    /// <summary>
    /// 显示添加Buff效果
    /// </summary>
    private List<CountryBuffAddEffect> buuEffects;

    public ClanFightPlayerBuffResponse BuffResponse
    {
        set
        {
            ClanFightPlayerBuffResponse resp = value;
            // Local flag that shadows the HP field of the same name. It becomes true only when an
            // existing icon with this Id was updated in place.
            bool isInit = false;
            for (int i = 0; i < this.buffLists.Count; i++)
            {
                if (this.buffLists[i].Response.Id == resp.Id)
                {
                    // Re_type 1 removes a buff. It destroys the matching icon and marks the
                    // matching arrival effect deleted, with its remaining time zeroed.
                    if (resp.Re_type == 1)
                    {
                        OnDelCd(this.buffLists[i]);
                        if (this.buuEffects != null)
                        {
                            for (int j = 0, jmax = this.buuEffects.Count; j < jmax; j++)
                            {
                                if (this.buuEffects[j].Response != null && this.buuEffects[j].Response.Id == resp.Id)
                                {
                                    this.buuEffects[j].Response.RemainingTime = 0;
                                    this.buuEffects[j].IsDel = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        this.buffLists[i].Response = resp;
                        isInit = true;
                    }
                    break;
                }
            }

            // A second pass drops the first effect with this Id from buuEffects after flagging it.
            if (this.buuEffects != null && resp.Re_type == 1)
            {
                for (int i = 0, imax = this.buuEffects.Count; i < imax; i++)
                {
                    if (this.buuEffects[i].Response.Id == resp.Id)
                    {
                        this.buuEffects[i].IsDel = true;
                        this.buuEffects.RemoveAt(i);
                        break;
                    }
                }
            }

            // An unknown buff with Re_type 0 is queued. The pacing chain starts only if it is
            // idle; otherwise the running chain picks the buff up later.
            if (!isInit && resp.Re_type == 0)
            {
                if (this.tempBuffs == null)
                {
                    this.tempBuffs = new List<ClanFightPlayerBuffResponse>();
                }
                if (this.buuEffects == null)
                {
                    this.buuEffects = new List<CountryBuffAddEffect>();
                }
                this.tempBuffs.Add(resp);
                if (!this.isAddBuff)
                {
                    AddBuffEffect();
                }
            }

            //======= buff 详细信息检测 ======
            var viewer = SceneManager.Instance.getSceneViewer<CountryFightBufferDetailViewer>(60901);
            if (viewer != null)
            {
                if (resp.Re_type == 1)
                {
                    viewer.DelBuffCd = resp.Id;
                }
                else
                {
                    viewer.BuffResponse = resp;
                }
            }
        }
    }

    private float addBuffTime = 0;
    /// <summary>  最大Buff去拥挤时间 </summary>
    private float maxBuffTime = 1.7f;

    /// <summary>
    /// True while the AddBuffEffect chain is scheduled; it is cleared when the queue runs dry.
    /// </summary>
    private bool isAddBuff = false;
    private List<ClanFightPlayerBuffResponse> tempBuffs;

    private void AddBuffEffect()
    {
        // Shows the head of the queue and reschedules itself after maxBuffTime. Three buffs
        // arriving together appear at 0, 1.7 and 3.4 seconds, and the flag clears at 5.1 seconds.
        if (this.tempBuffs != null && this.tempBuffs.Count > 0)
        {
            this.isAddBuff = true;
            this.addBuffTime = Time.time;

            // A buff with zero remaining time uses prfabsBuffEffect2; any other buff uses
            // prfabsBuffEffect.
            var inst = Utils.getInst(this.transBuffEffect.gameObject, tempBuffs[0].RemainingTime == 0 ? this.prfabsBuffEffect2 : this.prfabsBuffEffect).GetComponent<CountryBuffAddEffect>();
            inst.FightMain = this;
            inst.Response = tempBuffs[0];

            // A buff that carries Occupy_detail also opens a country trumpet dialog with that
            // text.
            if (tempBuffs[0].Occupy_detail != null)
            {
                DialogItem item = new DialogItem();
                item.dialogType = DialogType.TrumpetCountry;
                item.requestType = 69;
                item.confirmType = 0;
                item.content = tempBuffs[0].Occupy_detail;
                SceneManager.Instance.noticeView.OpenDialog(item);
            }
            this.buuEffects.Add(inst);
            this.tempBuffs.RemoveAt(0);

            this.Invoke("AddBuffEffect", this.maxBuffTime);
        }
        else
        {
            this.isAddBuff = false;
        }
    }

    public void DelBuffEffect(CountryBuffAddEffect bEff)
    {
        if (this.buuEffects != null)
        {
            // Removes the given effect from buuEffects and destroys its object, but only once
            // buuEffects has been created by a queued buff.
            this.buuEffects.Remove(bEff);
            Utils.SetActive(bEff.gameObject, false);
            Destroy(bEff.gameObject);
        }
    }

    public ClanFightPlayerBuffListResponse BuffListResponse
    {
        set
        {
            // Replaces the whole buff bar. Every old icon is destroyed immediately rather than at
            // the end of the frame, and the grid repositions once after the rebuild.
            for (int i = 0; i < this.buffLists.Count; i++)
            {
                Utils.SetActive(this.buffLists[i].gameObject, false);
                DestroyImmediate(this.buffLists[i].gameObject);
            }

            this.buffLists.Clear();
            var resp = value;
            for (int i = 0, imax = resp.BuffList.Count; i < imax; i++)
            {
                InitFightBuff(resp.BuffList[i], false);
            }
            this.gridBuff.Reposition();

        }
    }

    private void InitFightBuff(ClanFightPlayerBuffResponse resp, bool isReposition)
    {
        UnityEngine.Object prf = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_FIGHT_MAIN_BUFF_ITEM);
        // Nothing is added when the buff item prefab cannot be found.
        if (prf)
        {
            var inst = Utils.getInst(this.gridBuff.gameObject, prf).GetComponent<CountryFightBufferItem>();
            inst.IsFlicker = true;
            inst.IsCallBack = true;
            inst.MParnt = this.gameObject;
            inst.Response = resp;
            this.buffLists.Add(inst);
            if (isReposition) this.gridBuff.Reposition();
        }
    }

    private void OnDelCd(CountryFightBufferItem buffItem)
    {
        // Destroys the first icon whose Id matches, then repositions the grid.
        for (int i = 0, imax = this.buffLists.Count; i < imax; i++)
        {
            if (this.buffLists[i].Response.Id == buffItem.Response.Id)
            {
                Utils.SetActive(this.buffLists[i].gameObject, false);
                DestroyImmediate(this.buffLists[i].gameObject);
                this.buffLists.RemoveAt(i);
                break;
            }
        }
        this.gridBuff.Reposition();
    }

    private void OnPlayerInfo(int keyEvent)
    {
        // Key 1 opens the buff detail scene and feeds it each current buff response in turn.
        if (keyEvent == 1)
        {
            CountryFightBufferDetailViewer viewer = SceneManager.Instance.loadScene<CountryFightBufferDetailViewer>(60901);
            for (int i = 0, imax = this.buffLists.Count; i < imax; i++)
            {
                viewer.BuffResponse = this.buffLists[i].Response;
            }
        }
    }

    /// <summary>
    /// 国战功能按钮
    /// param 1 -> 鼓舞 
    /// param 2 -> 军团列表
    /// param 3 -> 定位
    /// param 4 -> 活动聊天
    /// param 5 -> 聊天
    /// </summary>
    /// <param name="keyEvent"></param>
    private void OnInspire(int keyEvent)
    {
        // Keys 6 and 7 reset the country fight on the parent viewer and request the player detail
        // info.
        switch (keyEvent)
        {
            //点击鼓舞
            case 1:
                RequestFactory.SendClanFightRequest((byte)ClanFightType.INSPIRE, 0);
                break;
            //点击军团列表
            case 2:
                SceneManager.Instance.AddTips("功能暂未开放");
                break;
            //定位
            case 3:
                // Locating the player's stronghold is only requested while in the fight state.
                if (this.isFightState)
                {
                    RequestFactory.SendClanFightRequest((byte)ClanFightType.GET_STRONGHOLD_ID, MParnt.CurrentPlayerStrongholdId);
                }
                break;
            case 4:
                this.tweenChat.Play(!this.chatOpen);
                this.chatOpen = !this.chatOpen;
                // Closing hides the chat tip at once; when the panel is open, OnChatMove sets it
                // instead.
                if (!this.chatOpen)
                {
                    Utils.SetActive(this.labelChatTip.gameObject, this.chatOpen);
                }
                break;
            case 5:
                OnChat();
                break;
            case 6:
                MParnt.ResetCountryFight();
                break;
            case 7:
                RequestFactory.SendClanFightRequest((byte)ClanFightType.PLAYER_DETAIL_INFO, 0);
                break;
        }
    }

    private void OnChatMove()
    {
        Utils.SetActive(this.labelChatTip.gameObject, this.chatOpen);
    }

    private bool isFightState = false;

    public bool IsFightState
    {
        set
        {
            this.isFightState = value;
        }
    }

    private int fightLightId = 0;

    private void CloseFightLight()
    {
        this.isFightState = false;
        SceneManager.Instance.closeHightLight(this.fightLightId);
    }

    /// <summary>
    /// Resting position of the chat label, captured on the first scroll and restored by
    /// EndChatPosition; Vector3.zero means it has not been captured yet.
    /// </summary>
    private Vector3 vInitChat = Vector3.zero;

    private void AddChat(string msg)
    {
        this.labelChat.text = msg;
        // A label whose relativeSize.y is below 3 stays for 2.5 seconds. A taller one scrolls up
        // by 30 units per unit of height over 1.2 seconds per unit after a 4-second delay, so a
        // height of 5 moves 150 units in 6 seconds.
        if (this.labelChat.relativeSize.y >= 3)
        {
            Vector3 vChatMove = this.labelChat.gameObject.transform.localPosition;

            if (this.vInitChat == Vector3.zero)
            {
                this.vInitChat = vChatMove;
            }

            TweenPosition tp = this.labelChat.gameObject.AddComponent<TweenPosition>();
            tp.from = vChatMove;
            Vector3 vTo = vChatMove;
            vTo.y += this.labelChat.relativeSize.y * 30;
            tp.to = vTo;
            tp.delay = 4f;
            tp.duration = this.labelChat.relativeSize.y * 1.2f;
            tp.eventReceiver = this.gameObject;
            tp.callWhenFinished = "EndChatPosition";
        }
        else
        {
            Invoke("AddChatByTime", 2.5f);
        }
    }

    /// <summary>
    /// 结束滚动
    /// </summary>
    private void EndChatPosition()
    {
        // The tween is destroyed because AddChat adds a new one for each long message. The label
        // is then reset, and the next message follows after 0.2 seconds.
        this.labelChat.text = string.Empty;
        TweenPosition tp = this.labelChat.gameObject.GetComponent<TweenPosition>();
        if (tp != null)
        {
            DestroyImmediate(tp);
        }

        this.labelChat.transform.localPosition = this.vInitChat;
        Invoke("AddChatByTime", 0.2f);
    }

    private void AddChatByTime()
    {
        // Clears the label and shows the next queued message. When the queue is empty the label
        // stays empty, which lets UpdateChat display the next message directly.
        this.labelChat.text = string.Empty;
        if (this.chatLists.Count > 0)
        {
            AddChat(this.chatLists[0]);
            this.chatLists.RemoveAt(0);
        }
    }

    public void UpdateChat(com.think.messages.ChatResponse response)
    {
        // A message is shown immediately only when the label is empty and no AddChatByTime call is
        // pending; otherwise it waits in chatLists.
        if (string.IsNullOrEmpty(this.labelChat.text) && !IsInvoking("AddChatByTime"))
        {
            AddChat(response.Content);
        }
        else
        {
            this.chatLists.Add(response.Content);
        }
    }

    public byte getChatType()
    {
        return (byte)ChatType.Country;
    }

    private void OnChat()
    {
        SceneItem sceneItem = com.think.data.switchScene.SceneSwitchManager.instance.GetSceneItem(60055);
        if (sceneItem != null)
        {
            // Pre-selects navigation tab 2 of scene 60055 and deselects the others before loading
            // it, so that scene must have at least three tabs.
            int chatTypeIndex = 2;
            sceneItem.NaviPaneItems[chatTypeIndex].Selection = true;
            for (int i = 0, imax = sceneItem.NaviPaneItems.Count; i < imax; i++)
            {
                if (chatTypeIndex != i)
                {
                    sceneItem.NaviPaneItems[i].Selection = false;
                }
            }
        }
        SceneManager.Instance.loadScene(60055);
    }

    public string AttackCountryName { get; set; }
    public string DefenceCountryName { get; set; }

    private com.think.messages.ClanfightPartScoreResponse scoreResponse;

    public com.think.messages.ClanfightPartScoreResponse ScoreResponse
    {
        get
        {
            return this.scoreResponse;
        }
        set
        {
            int contribute = 0;
            // The first response is stored as it is. Later responses merge only their set fields
            // into that stored object.
            if (this.scoreResponse == null)
            {
                this.scoreResponse = value;
            }
            else
            {
                var tempDScoreResp = value;

                if (tempDScoreResp.__isset.attackScore)
                {
                    this.scoreResponse.AttackScore = tempDScoreResp.AttackScore;
                }

                if (tempDScoreResp.__isset.defendScore)
                {
                    this.scoreResponse.DefendScore = tempDScoreResp.DefendScore;
                }

                if (tempDScoreResp.__isset.attackMaxKillNumName)
                {
                    this.scoreResponse.AttackMaxKillNumName = tempDScoreResp.AttackMaxKillNumName;
                }

                if (tempDScoreResp.__isset.attackMaxKillNum)
                {
                    this.scoreResponse.AttackMaxKillNum = tempDScoreResp.AttackMaxKillNum;
                }

                if (tempDScoreResp.__isset.defendMaxKillNumName)
                {
                    this.scoreResponse.DefendMaxKillNumName = tempDScoreResp.DefendMaxKillNumName;
                }

                if (tempDScoreResp.__isset.defendMaxKillNum)
                {
                    this.scoreResponse.DefendMaxKillNum = tempDScoreResp.DefendMaxKillNum;
                }

                if (tempDScoreResp.__isset.attackEnergy)
                {
                    this.scoreResponse.AttackEnergy = tempDScoreResp.AttackEnergy;
                }

                if (tempDScoreResp.__isset.defendEnergy)
                {
                    this.scoreResponse.DefendEnergy = tempDScoreResp.DefendEnergy;
                }

                if (tempDScoreResp.__isset.attackContribute)
                {
                    this.scoreResponse.AttackContribute = tempDScoreResp.AttackContribute;
                }

                if (tempDScoreResp.__isset.defendContribute)
                {
                    this.scoreResponse.DefendContribute = tempDScoreResp.DefendContribute;
                }

                if (tempDScoreResp.__isset.win_money)
                {
                    this.scoreResponse.Win_money = tempDScoreResp.Win_money;
                }

                if (tempDScoreResp.__isset.draw_money)
                {
                    this.scoreResponse.Draw_money = tempDScoreResp.Draw_money;
                }

                if(tempDScoreResp.__isset.contribute)
                {

                    // Keeps the signed change in contribution: going from 120 to 150 gives +30.
                    contribute = tempDScoreResp.Contribute - this.scoreResponse.Contribute;
                    this.scoreResponse.Contribute = tempDScoreResp.Contribute;
                }

                if (tempDScoreResp.__isset.scoreSource)
                {
                    this.scoreResponse.ScoreSource = tempDScoreResp.ScoreSource;
                }
            }

            // With no change, the total is written directly. Otherwise a floating +n or −n label
            // is spawned in green or red, and OnEffect later writes the total.
            if (contribute == 0)
            {
                this.labelGongXian.text = Convert.ToString(this.scoreResponse.Contribute);
            }
            else
            {
                UnityEngine.Object prefab = com.think.data.prefab.PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_FIGHT_GONGXIAN);
                var obj = Utils.getInst(this.labelGongXian.gameObject.transform.parent.gameObject, prefab);
                var tempLabel = obj.GetComponentInChildren<UILabel>();
                var tempActive = obj.GetComponentInChildren<ActiveTweenGroup>();
                tempActive.eventReceiver = this.gameObject;
                if (contribute > 0)
                {
                    tempLabel.text = "+" + contribute;
                    tempLabel.color = Color.green;
                }
                else if (contribute < 0)
                {
                    tempLabel.text = "-" + (-contribute);
                    tempLabel.color = Color.red;
                }
            }

            // Keeps the score scene in step when it is open.
            var viewer = SceneManager.Instance.getSceneViewer<CountryPartScore>(60909);
            if (viewer != null)
            {
                viewer.Response = this.scoreResponse;
            }
        }
    }

    private void OnPlayerDetailInfo()
    {
        // Nothing opens until a score response has arrived.
        if (this.scoreResponse != null)
        {
            CountryPartScore view = SceneManager.Instance.loadScene<CountryPartScore>(60909);
            view.SetCountryname(this.MParnt.SelfPlayerCamp, this.AttackCountryName, this.DefenceCountryName);
            view.Response = this.scoreResponse;
        }
    }

    private void OnDestroy()
    {
        // Clears pending chat and unregisters from ChatManager so it stops delivering to this
        // destroyed object.
        this.chatLists.Clear();
        this.chatLists = null;
        ChatManager.instance.unregist(this);
    }

    private void AddHp(int hp)
    {
        com.think.data.prefab.PrefabComponentManager.ComponentConfigItem cProfab = com.think.data.prefab.PrefabComponentManager.instance.GetPrefabComponentConfig(40304);
        var prfab = Resources.Load(cProfab.Path);
        GameObject hpObj;
        // Gains spawn under tranAddHp, and losses or zero spawn under tranAddHp2. The animation
        // reports to EndHpAnim on this object.
        if (hp > 0)
        {
            hpObj = Utils.getInst(this.tranAddHp.gameObject, prfab);
        }
        else
        {
            hpObj = Utils.getInst(this.tranAddHp2.gameObject, prfab);
        }
        Pve3Hp tip = hpObj.GetComponent<Pve3Hp>();
        tip.startHpAnim(hp, false, this.gameObject, "EndHpAnim");
    }

    private void OnEffect()
    {
        this.labelGongXian.text = Convert.ToString(this.scoreResponse.Contribute);
    }
}
