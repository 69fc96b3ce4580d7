/*
 * Runs the dice panel. It caches the dice found under transTouZi, sends roll-dice requests tagged
 * with an integer code, and reacts to each RollDiceResponse assigned through Response. The first
 * response only paints the dice and the award state. Later responses stop the running animations;
 * each die then reports back through GetTouZiValue, and the last report re-runs SetAwardInfo.
 * isStartTouZi and isUpdateTouZi block new input while a roll or reroll is in progress, and only
 * SetAwardInfo clears them. Landing spots come from getEndLastMovePoint, which hands out distinct
 * slots from one row of tPoints.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.think.data.cache;
using com.think.data.cache.player;
using com.think.data.cache.expression;
using com.think.expression;
using com.think.manager;
using com.think.manager.dialog;
using com.think.messages;

public class TouZiViewScript : SceneViewer, PlayerPropertyUpdater
{
    public UILabel labelPlayerGongXun;
    public UILabel labelGaiCiShu;
    public UILabel labelJiangLi1;
    public UILabel labelJiangLi2;
    public UILabel labelTouCiShu;
    public UILabel labelButtonGaiMing;
    public UIButtonEventScript buttonUpdate;
    public UIButtonEventScript buttonGetAward;
    public Transform transTouZi;
    private List<TouZiItwmScript> sirpteTz;
    private List<Vector3> tZPoints;
    private bool isStartTouZi;
    private bool isUpdateTouZi;
    private string[] spriteNmae;
    private string tips;
    private string tip_key;

    public TouZiViewScript()
    {
        // Sprite names indexed by a die's roll value, since SetInfo and GetTouZiValue read
        // spriteNmae[roll]. Entry 5 is also the face put back on every die when key event 1 resets
        // the panel.
        this.spriteNmae = new string[6] { "12103", "12101", "12102", "12104", "12105", "12100" };
        // The & in tips is replaced with the latest response's Consume_gold before the paid reroll
        // dialog is shown.
        this.tips = "免费替换次数已用完，是否花费&元宝逆天替换";
        this.tip_key = "&";
        this.pX = 120;
        this.pY = 60;
        this.radiusX = 30;
        this.radiusY = 30;
        // MPs is the pool of unused landing slots 0 to 5. getEndLastMovePoint removes each slot it
        // hands out, and key event 1 refills the pool.
        List<int> list = new List<int>();
        list.Add(0);
        list.Add(1);
        list.Add(2);
        list.Add(3);
        list.Add(4);
        list.Add(5);
        this.MPs = list;
        // Four landing layouts, one per row. Each row holds six x,y pairs, so slot s sits at
        // columns 2s and 2s+1.
        this.tPoints = new int[4, 12]
        {
      {
        -122,
        44,
        -30,
        -10,
        60,
        29,
        149,
        -36,
        -124,
        -62,
        63,
        -95
      },
      {
        -128,
        -27,
        -30,
        -10,
        81,
        -7,
        83,
        -99,
        -35,
        -107,
        9,
        83
      },
      {
        -128,
        -27,
        -30,
        -10,
        81,
        -7,
        15,
        -96,
        134,
        74,
        9,
        83
      },
      {
        -27,
        85,
        -30,
        -10,
        83,
        38,
        -23,
        -110,
        -124,
        -62,
        63,
        -54
      }
        };
    }

    protected override void _OnStart()
    {
        base._OnStart();
        //初始化时，获取3个属性的注册
        //功勋值
        //掷骰子次数
        //改变骰子次数
        PlayerManager.instance.Regist(Property.feat, this, true);
        PlayerManager.instance.Regist(Property.roll_num, this, true);
        PlayerManager.instance.Regist(Property.roll_refresh_num, this, true);
        //获取骰子界面的所有骰子
        byte childCount = (byte)this.transTouZi.childCount;
        this.sirpteTz = new List<TouZiItwmScript>(childCount);
        this.tZPoints = new List<Vector3>(childCount);
        for (byte index = 0; index < childCount; ++index)
        {
            Transform child = this.transTouZi.GetChild(index);
            TouZiItwmScript component = child.gameObject.GetComponent<TouZiItwmScript>();
            component.TIndex = index;
            component.mParnt = this;
            this.sirpteTz.Add(component);
            // The starting local position is kept so key event 1 can move the die back to it.
            this.tZPoints.Add(child.localPosition);
        }
        // Request code 0 is sent at start; its response is the first one, so it takes the isInit
        // path in SetInfo.
        RequestFactory.SendRollDiceRequest(0);
    }

    protected override void _OnDestroy()
    {
        PlayerManager.instance.Unregist(Property.feat, this);
        PlayerManager.instance.Unregist(Property.roll_num, this);
        PlayerManager.instance.Unregist(Property.roll_refresh_num, this);
        base._OnDestroy();
    }

    public void UpdatePlayerProperty(Property p, object value)
    {
        // A refresh count of 0 switches the reroll button to its paid label text.
        if (p == Property.feat)
            this.labelPlayerGongXun.text = Convert.ToString(value);
        else if (p == Property.roll_num)
            this.labelTouCiShu.text = Convert.ToString(value);
        else if (p == Property.roll_refresh_num)
        {
            this.labelGaiCiShu.text = Convert.ToString(value);
            if (Convert.ToInt32(value) == 0)
                this.labelButtonGaiMing.text = "逆天替换";
        }
    }

    private void OnPressTouZi(int keyEvent)
    {
        // Key event 1 resets the board. Every die goes back to its home position and face 5, the
        // slot pool is refilled, and the award labels and both buttons are turned off. Then code 2
        // is sent. The event is ignored while a roll or reroll is still animating.
        if (keyEvent == 1)
        {
            if (this.isStartTouZi || this.isUpdateTouZi)
                return;
            foreach (TouZiItwmScript touZiItwmScript in this.sirpteTz)
            {
                touZiItwmScript.gameObject.transform.localPosition = this.tZPoints[touZiItwmScript.TIndex];
                touZiItwmScript.TouZiSpriteName = this.spriteNmae[5];
            }
            this.MPs = new List<int>();
            this.MPs.Add(0);
            this.MPs.Add(1);
            this.MPs.Add(2);
            this.MPs.Add(3);
            this.MPs.Add(4);
            this.MPs.Add(5);
            Utils.SetActive(this.labelJiangLi1.gameObject, false);
            Utils.SetActive(this.labelJiangLi2.gameObject, false);
            this.buttonGetAward.setState(false);
            this.buttonUpdate.setState(false);
            RequestFactory.SendRollDiceRequest(2);
        }
        else if (keyEvent == 2)
        {
            if (this.response == null)
                return;
            // flag stays true when every point is 5 or more, or when RollPoints is empty; in
            // either case no reroll is offered.
            bool flag = true;
            foreach (int num in this.response.RollPoints)
            {
                if (num < 5)
                {
                    flag = false;
                    break;
                }
            }
            if (flag || this.isStartTouZi || this.isUpdateTouZi)
                return;
            int i = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.roll_refresh_num));
            // With free refreshes left, the reroll starts at once with code 3. Otherwise a dialog
            // asks the player to pay Consume_gold and, on confirm, calls SendUpdateShiLian by name
            // on this object.
            if (i > 0)
            {
                this.StartUpdateTouZi();
                RequestFactory.SendRollDiceRequest(3);
                this.isUpdateTouZi = true;
            }
            else
            {
                DialogManager.instance.OpenDialog(Utils.replace(this.tips, this.tip_key, Convert.ToString(this.response.Consume_gold)), this.gameObject, "SendUpdateShiLian", "OnCanelShiLian");
            }
        }
        else if (keyEvent == 3)
        {
            // Key event 3 rolls only when the roll count is positive, no roll is animating, and
            // the current response holds no roll points.
            int i = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.roll_num));
            if (i <= 0 || this.isStartTouZi)
                return;
            if (this.response == null || this.response.RollPoints.Count == 0)
            {
                this.isStartTouZi = true;
                //开始摇骰子动画
                this.StartTouZiAni();
                RequestFactory.SendRollDiceRequest(1);
            }
        }
    }

    private void SendUpdateShiLian()
    {
        int i = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.gold));
        // Gold is compared with the Consume_gold of the latest response. The busy flag is set
        // before the request so that further presses are blocked.
        if (i >= this.response.Consume_gold)
        {
            this.isUpdateTouZi = true;
            this.StartUpdateTouZi();
            RequestFactory.SendRollDiceRequest(3);
        }
        else
            SceneManager.Instance.AddTips("元宝不足");
    }

    /// <summary>
    /// On press the dice are hidden; the matching release shows them again through StartTouZiAni.
    /// </summary>
    private void OnPressTouZi(GameObject o)
    {
        int i = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.roll_num));
        if (i <= 0 || this.isStartTouZi)
            return;
        if (this.response == null || this.response.RollPoints.Count == 0)
        {
            foreach (TouZiItwmScript touZiItwmScript in this.sirpteTz)
                Utils.SetActive(touZiItwmScript.gameObject, false);
        }
    }

    private void OnReleaseTouZi(GameObject o)
    {
        int i = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.roll_num));
        if (i <= 0 || this.isStartTouZi)
            return;
        if (this.response == null || this.response.RollPoints.Count == 0)
        {
            // Same roll as key event 3, triggered by releasing the dice area.
            this.isStartTouZi = true;
            //开始摇骰子动画
            this.StartTouZiAni();
            RequestFactory.SendRollDiceRequest(1);
        }
    }

    private void StartUpdateTouZi()
    {
        foreach (TouZiItwmScript touZiItwmScript in this.sirpteTz)
        {
            // Only dice not already showing 5 are marked for reroll; StopTouZiAni later counts
            // these marks into maxTU.
            if (touZiItwmScript.roll != 5)
                touZiItwmScript.IsUpdate = true;
        }
    }

    private void StartTouZiAni()
    {
        // touPointIndex picks the row of tPoints that getEndLastMovePoint reads for this roll.
        this.touPointIndex = Utils.GetRand(0, 3);
        foreach (TouZiItwmScript touZiItwmScript in this.sirpteTz)
        {
            Utils.SetActive(touZiItwmScript.gameObject, true);
            touZiItwmScript.EndMove = false;
            touZiItwmScript.IsSpriteAnimation = true;
            touZiItwmScript.StartTouZiMove();
            // maxTm counts the dice that will report back through GetTouZiValue; with six dice it
            // ends at 6.
            ++this.maxTm;
        }
    }

    /// <summary>
    /// Runs when a later response with roll points arrives. Each die is told to end its move, and
    /// each die marked for reroll is counted into maxTU and unmarked.
    /// </summary>
    private void StopTouZiAni()
    {
        foreach (TouZiItwmScript touZiItwmScript in this.sirpteTz)
        {
            touZiItwmScript.EndMove = true;
            if (touZiItwmScript.IsUpdate)
            {
                touZiItwmScript.IsUpdate = false;
                ++this.maxTU;
            }
        }
    }

    private int tM;
    private int maxTm;
    private int tU;
    private int maxTU;
    public RollDiceResponse Response
    {
        set
        {
            // isInit is true only for the first response this view receives, because response is
            // still null before this assignment.
            this.isInit = this.response == null;
            this.response = value;
            this.SetInfo();
        }
    }

    private void SetInfo()
    {
        if (this.isInit)
            this.SetAwardInfo();
        if (this.isInit)
        {
            // On the first response the faces are set straight from RollPoints with no animation,
            // so RollPoints must not have more entries than sirpteTz.
            for (int index = 0; index < this.response.RollPoints.Count; ++index)
            {
                this.sirpteTz[index].roll = this.response.RollPoints[index];
                this.sirpteTz[index].TouZiSpriteName = this.spriteNmae[this.sirpteTz[index].roll];
            }
        }
        else
        {
            // A later response without roll points changes nothing here. A response with roll
            // points stops the animations, and the result is applied die by die in GetTouZiValue.
            if (!this.response.__isset.rollPoints)
                return;
            this.StopTouZiAni();
        }
    }

    private void SetAwardInfo()
    {
        // Clears both busy flags, then shows up to two award entries and sets the buttons.
        // Collecting is allowed whenever there are roll points; rerolling is allowed only while
        // some point is below 5.
        this.isUpdateTouZi = false;
        this.isStartTouZi = false;
        if (this.response.__isset.award)
        {
            int num = 0;
            Utils.SetActive(this.labelJiangLi1.gameObject, false);
            Utils.SetActive(this.labelJiangLi2.gameObject, false);
            foreach (ResourceResponse resourceResponse in this.response.Award)
            {
                if (num == 0)
                {
                    // Type is 1-based: an award of Type 1 takes its name from SOURCE_NAME[0],
                    // followed by Num. Entries after the second are counted but not shown.
                    this.labelJiangLi1.text = Param.SOURCE_NAME[resourceResponse.Type - 1] + resourceResponse.Num;
                    Utils.SetActive(this.labelJiangLi1.gameObject, true);
                }
                else if (num == 1)
                {
                    this.labelJiangLi2.text = Param.SOURCE_NAME[resourceResponse.Type - 1] + resourceResponse.Num;
                    Utils.SetActive(this.labelJiangLi2.gameObject, true);
                }
                ++num;
            }
        }
        if (this.response.RollPoints.Count > 0)
        {
            this.buttonGetAward.setState(true);
            bool state = true;
            foreach (int num in this.response.RollPoints)
            {
                if (num < 5)
                {
                    state = false;
                    break;
                }
            }
            this.buttonUpdate.setState(!state);
        }
        else
        {
            this.buttonGetAward.setState(false);
            this.buttonUpdate.setState(false);
        }
    }

    internal void GetTouZiValue(TouZiItwmScript ti)
    {
        // Each die calls this when its move ends. It takes its face from RollPoints at its TIndex,
        // then counts toward finishing the roll or reroll.
        if (this.response.__isset.rollPoints)
        {
            ti.roll = this.response.RollPoints[ti.TIndex];
            ti.TouZiSpriteName = this.spriteNmae[ti.roll];
        }
        //骰子播放完毕
        if (this.maxTm > 0 && this.tM++ >= this.maxTm - 1 ||
            this.maxTU > 0 && this.tU++ >= this.maxTU - 1)
        {
            // tM and tU are post-incremented, so with maxTm at 6 the calls see tM as 0 to 5 and
            // the sixth call passes 5 >= 5. tU works the same way against maxTU. All four counters
            // are zeroed before SetAwardInfo so the next roll counts from scratch.
            this.tM = this.maxTm = this.tU = this.maxTU = 0;
            this.SetAwardInfo();
        }
    }
    private int pX;
    private int pY;
    private int radiusX;
    private int radiusY;
    private bool isInit;
    private RollDiceResponse response;
    private List<int> MPs;

    internal Vector3 getEndLastMovePoint()
    {
        // Draws a random remaining slot; for example, slot 2 reads columns 4 and 5 of the current
        // row. Removing the slot keeps the dice on distinct spots, so six draws empty the pool
        // until key event 1 refills it.
        int pointIndex = this.MPs[Utils.GetRand(0, this.MPs.Count - 1)];
        int pointX = this.tPoints[this.touPointIndex, pointIndex * 2];
        int pointY = this.tPoints[this.touPointIndex, pointIndex * 2 + 1];
        this.MPs.Remove(pointIndex);
        return new Vector3(pointX, pointY, 0f);
    }

    private int[,] tPoints;
    private int touPointIndex;
}
