/*
 * Grain trading panel with three operations: buying and selling grain within a remaining trade
 * quota, and a third purchase quoted at double rate. On start it subscribes to food and
 * granary-capacity updates and sends a load request. initInfo stores the trade figures and writes
 * the texts, the slider handlers turn a slider fraction into a quantity in goodNum, and
 * OnPressGarin sends the stored quantity. cacheFood and cacheMaxFood, kept current by
 * UpdatePlayerProperty, bound the buy and sell amounts.
 */
using System;
using com.think.data.cache.player;
using com.think.io;
using UnityEngine;

public class GarinViewScript : SceneViewer, PlayerPropertyUpdater
{
    public UILabel[] GrainOpertionInfo;
    public UISlider[] GrainNum;
    public UILabel[] viewInfo;

    /// <summary>
    /// 所交易量倍数
    /// </summary>
    private float multiple;
    /// <summary>
    /// 已经交易量
    /// </summary>
    private int tradeVolume;
    /// <summary>
    /// 交易最大量
    /// </summary>
    private int maxTradeVolume;

    /// <summary>
    /// 应用量
    /// </summary>
    private int applanet;

    /// <summary>
    /// 粮价浮动
    /// </summary>
    private byte market;

    /// <summary>
    /// Pending quantity per operation, indexed by operation type minus one: buy, sell, double-rate
    /// buy.
    /// </summary>
    private int[] goodNum = new int[]{100, 100, 100};

    /// <summary>
    /// Placeholder tokens in the two templates, passed to Utils.replace together with the amount
    /// and price that fill them.
    /// </summary>
    private string MONEY = "%", FOOD = "&";

    private string TEMPLET_BUY = "购买[71c800]&[-]粮草,花费[e2e2e2]%[-]铜钱";
    private string TEMPLET_SELL = "卖掉[71c800]&[-]粮草,获得[e2e2e2]%[-]铜钱";

    private string FoodTip1 = "当前交易量已满";
    private string FoodTip2 = "没有粮食怎么卖";
    private string FoodTip3 = "粮仓已满，无法购买";

    private bool isLoad = false;

    private int cacheFood;
    private int cacheMaxFood;
    
    protected override void _OnStart()
    {
        base._OnStart();

        foreach (UISlider u in GrainNum)
        {
            u.eventReceiver = this.gameObject;
        }

        PlayerManager.instance.Regist(Property.food, this, true);
        PlayerManager.instance.Regist(Property.maxFood, this, true);

        // Type 0 with amount 0 is the initial load request; Send also sets isLoad, so Update does
        // not repeat it.
        Send(0, 0);
    }

    protected override void _OnDestroy()
    {
        PlayerManager.instance.Unregist(Property.food, this);
        PlayerManager.instance.Unregist(Property.maxFood, this);
        base._OnDestroy();
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    public void initInfo(float _multiple, int _tradeVolume, int _maxTradeVolume, int _applanet, byte _market)
    {
        multiple = _multiple;
        tradeVolume = _tradeVolume;
        maxTradeVolume = _maxTradeVolume;
        market = _market;
        applanet = _applanet;

        string[] _marketDes = new string[]{"即将下降","即将上升","持平"};

        // multiple is scaled by 100 for display, so 150 shows as 1.5; market must be 0, 1 or 2 to
        // index the trend text.
        viewInfo[0].text = multiple / 100f + "(" + _marketDes[market] + ")";
        viewInfo[1].text = tradeVolume + " / " + maxTradeVolume;

        string strGoodNum = "100";

        // The double-rate buy quotes 100 grain at (int)(multiple * 2), e.g. 300 at multiple 150; a
        // full granary shows FoodTip3 instead.
        if (cacheFood == cacheMaxFood)
        {
            GrainOpertionInfo[2].text = FoodTip3;
        }
        else
        {
            GrainOpertionInfo[2].text = Utils.replace(TEMPLET_BUY, new string[] { FOOD, MONEY }, new string[] { strGoodNum, Convert.ToString((int)(multiple * 2f)) });
        }

        // With the quota used up, both buy and sell show FoodTip1; otherwise selling also needs
        // some cached food.
        if (tradeVolume == maxTradeVolume)
        {
            GrainOpertionInfo[1].text = GrainOpertionInfo[0].text = FoodTip1;
        }
        else
        {
            GrainOpertionInfo[0].text = Utils.replace(TEMPLET_BUY, new string[] { FOOD, MONEY }, new string[] { strGoodNum, Convert.ToString((int)multiple) });

            if (cacheFood > 0)
            {
                GrainOpertionInfo[1].text = Utils.replace(TEMPLET_SELL, new string[] { FOOD, MONEY }, new string[] { strGoodNum, Convert.ToString((int)multiple) });
            }
            else
            {
                GrainOpertionInfo[1].text = FoodTip2;
            }
        }

        //默认值为100； 
        goodNum[0] = goodNum[1] = goodNum[2] = 100;

        // n is the remaining trade quota; below 100 both sliders jump to their end and the amounts
        // shrink to n, with selling further capped by the food held. E.g. max 1000, traded 950,
        // food 30: buy 50, sell 30.
        int n = _maxTradeVolume - _tradeVolume;

        if (n < 100)
        {
            GrainNum[0].sliderValue = 1;
            GrainNum[1].sliderValue = 1;

            goodNum[0] = goodNum[1] = n;

            if (cacheFood < n)
            {
                goodNum[1] = cacheFood;
            }
        }
        else
        {
            GrainNum[0].sliderValue = 0;
            GrainNum[1].sliderValue = 0;
        }
        
    }

    /// <summary>
    /// Types 1-3 send the pending amount for one operation; types 10/11, 20/21 and 30/31 snap
    /// slider 0, 1 or 2 to its minimum (last digit 0) or maximum (1). At maximum the amount is the
    /// whole quota n, at minimum it is 100, or n if smaller.
    /// </summary>
    private void OnPressGarin(int type)
    {
        int n = maxTradeVolume - tradeVolume;
        switch (type)
        {
            case 1:
            case 2:
            case 3:
                // The double-rate buy (type 3) is sent even when the trade quota is exhausted.
                if (n > 0 || type == 3)
                {
                    Send((byte)type, goodNum[type - 1]);
                    GrainNum[type - 1].sliderValue = 0;
                }
                break;
            case 10:
            case 11:
                GrainNum[0].sliderValue = type - 10;
                goodNum[0] = GrainNum[0].sliderValue == 1 ? n : (n < 100 ? n : 100);
                // Buying is capped by free granary space, e.g. quota 500 with food 900 of 1000
                // gives 100.
                if (goodNum[0] > (cacheMaxFood - cacheFood))
                {
                    goodNum[0] = cacheMaxFood - cacheFood;
                }
                break;
            case 20:
            case 21:
                GrainNum[1].sliderValue = type - 20;
                goodNum[1] = GrainNum[1].sliderValue == 1 ? n : (n < 100 ? n : 100);
                if (goodNum[1] > cacheFood)
                {
                    goodNum[1] = cacheFood;
                }
                break;
            case 30:
            case 31:
                GrainNum[2].sliderValue = type - 30;
                // The third operation is bounded by applanet instead of the trade quota.
                goodNum[2] = GrainNum[2].sliderValue == 1 ? applanet : (applanet < 100 ? applanet : 100);
                break;
        }
    }

    /// <summary>
    /// Retries the load request on any frame where isLoad is false.
    /// </summary>
    private void Update()
    {
        if (!isLoad)
        {
            Send(0, 0);
        }
    }

    private void Send(byte type, int num)
    {
        isLoad = true;

        RequestWrapper request;
        // A double-rate buy with amount 0 is sent as amount 1.
        if (type == 3 && num == 0)
        {
            RequestFactory.GetFoodRequest(out request, type, 1);
        }
        else
        {
            RequestFactory.GetFoodRequest(out request, type, num);
        }

        QueueCache.instance.sendRequest(request, true);
    }

    /// <summary>
    /// Maps the buy slider fraction to an amount: the cap is the smaller of the quota and free
    /// granary space, and the price is amount * multiple / 100. E.g. cap 500 at fraction 0.37 gives
    /// 185, costing 277 at multiple 150.
    /// </summary>
    private void OnSliderChangeBuy(float mStepValue)
    {
        //可交易最大值
        int m_maxGoodNum = maxTradeVolume - tradeVolume;

        if (m_maxGoodNum > cacheMaxFood - cacheFood)
        {
            m_maxGoodNum = cacheMaxFood - cacheFood;
        }

        //滑动条值
        int m_GoodNum = (int)(m_maxGoodNum * mStepValue);

        // A zero result becomes 100, then any cap below 100 overrides it and pins the slider to
        // its end, so amount 0 appears only when the cap is 0.
        if (m_GoodNum == 0)
        {
            m_GoodNum = 100;
        }

        if (m_maxGoodNum < 100)
        {
            m_GoodNum = m_maxGoodNum;
            GrainNum[0].sliderValue = 1;
        }

        if (m_GoodNum != 0)
        {
            // applanet 0 shows the granary-full tip even when an amount was computed.
            if (applanet != 0)
            {
                GrainOpertionInfo[0].text = Utils.replace(TEMPLET_BUY, new string[] { FOOD, MONEY }, new string[] { Convert.ToString(m_GoodNum), Convert.ToString((int)(m_GoodNum * multiple / 100f)) });
            }
            else
            {
                GrainOpertionInfo[0].text = FoodTip3;
            }
        }
        else
        {
            GrainOpertionInfo[0].text = FoodTip1;
        }

        goodNum[0] = m_GoodNum;
    }

    /// <summary>
    /// Same mapping for selling, capped by the quota and the food held; with amount 0 the tip tells
    /// whether the quota or the food ran out.
    /// </summary>
    private void OnSliderChangeSell(float mStepValue)
    {
        //可交易最大值
        int m_maxGoodNum = maxTradeVolume - tradeVolume;

        if (m_maxGoodNum > cacheFood)
        {
            m_maxGoodNum = cacheFood;
        }

        //滑动条值
        int m_GoodNum = (int)(m_maxGoodNum * mStepValue);

        if (m_GoodNum == 0)
        {
            m_GoodNum = 100;
        }

        if (m_maxGoodNum < 100)
        {
            m_GoodNum = m_maxGoodNum;
            GrainNum[1].sliderValue = 1;
        }

        if (m_GoodNum != 0)
        {
            GrainOpertionInfo[1].text = Utils.replace(TEMPLET_SELL, new string[] { FOOD, MONEY }, new string[] { Convert.ToString(m_GoodNum), Convert.ToString((int)(m_GoodNum * multiple / 100f)) });
        }
        else if (maxTradeVolume - tradeVolume == 0)
        {
            GrainOpertionInfo[1].text = FoodTip1;
        }
        else if (cacheFood == 0)
        {
            GrainOpertionInfo[1].text = FoodTip2;
        }

        goodNum[1] = m_GoodNum;
    }

    /// <summary>
    /// Same mapping for the double-rate buy, capped only by free granary space and priced at amount
    /// * multiple * 2 / 100.
    /// </summary>
    private void OnSliderChangeHSell(float mStepValue)
    {
        //可交易最大值
        int m_maxGoodNum = cacheMaxFood - cacheFood;

        //滑动条值
        int m_GoodNum = (int)(m_maxGoodNum * mStepValue);

        if (m_GoodNum == 0)
        {
            m_GoodNum = 100;
        }

        if (m_maxGoodNum < 100)
        {
            m_GoodNum = m_maxGoodNum;
            GrainNum[2].sliderValue = 1;
        }

        if (m_maxGoodNum != 0)
        {
            GrainOpertionInfo[2].text = Utils.replace(TEMPLET_BUY, new string[] { FOOD, MONEY }, new string[] { Convert.ToString(m_GoodNum), Convert.ToString((int)(m_GoodNum * multiple * 2f / 100f)) });
        }
        else
        {
            GrainOpertionInfo[2].text = FoodTip3;
        }

        goodNum[2] = m_GoodNum;
    }

    /// <summary>
    /// Handles the two registered properties; a food value of 0 while quota remains switches the
    /// sell text to FoodTip2, and either update refreshes the food/capacity display.
    /// </summary>
    public void UpdatePlayerProperty(Property p, object value)
    {
        if (p == Property.food)
        {
            cacheFood = Convert.ToInt32(value);

            if (cacheFood == 0 && (maxTradeVolume - tradeVolume) > 0)
            {
                GrainOpertionInfo[1].text = FoodTip2;
            }
        }
        else if (p == Property.maxFood)
        {
            cacheMaxFood = Convert.ToInt32(value);
        }

        viewInfo[2].text = cacheFood + "/" + cacheMaxFood;
    }
}
