/*
 * A soul stone window with two modes. Merge mode instantiates one row per upgradable stone in
 * MergeGrid. Exchange mode fills the fixed slot items from shop data and counts owned volume
 * items. The window registers for gold and general_soul updates on start and unregisters on close,
 * and closing also sends a refresh for the package view's current general. Tab handlers send
 * category requests, and _currentStoneIdx, which both modes share, skips a request for the tab
 * already selected.
 */
using System;
using System.Collections.Generic;
using com.think.data.cache.package;
using com.think.data.cache.player;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 魂石兑换界面
/// </summary>
public class SoulStoneExchangeView: SceneViewer,PlayerPropertyUpdater
{
    public GameObject MergeButton;
    public GameObject ExchangeButton;
    public GameObject SourcePanle;
    public GameObject BackgroundMerge;
    public GameObject BackgroundExchange;
    public GameObject ExchangeItemPanle;
    public GameObject MergeItemPanle;
    public UIGrid MergeGrid;
    public TweenPosition[]  MovePositions;
    /// <summary>
    /// 拥有铜钱
    /// </summary>
    public UILabel Gold;

    /// <summary>
    /// 拥有将魂数量
    /// </summary>
    public UILabel GeneralSoul;

    /// <summary>
    /// 拥有锦册数量
    /// </summary>
    public UILabel Volume;

    /// <summary>
    /// Holds the last tab requested, with 0 meaning none. GeneralExchange and Category1 both store
    /// 1, for example.
    /// </summary>
    private int _currentStoneIdx = 0;
    protected override void _OnStart()
    {
        PlayerManager.instance.Regist(Property.gold, this, true);
        PlayerManager.instance.Regist(Property.general_soul, this, true);
    }

    public void OpenType(SoulWindowOpenType swot,LivingStoneShopResponse stoneListExchange=null,LivingStoneUpgradeListResponse stoneListMerge=null)
    {
        switch (swot)
        {
            case SoulWindowOpenType.Merge:
                {
                    // Emptying the registry before new rows call Init keeps Dictionary.Add from
                    // failing on duplicate keys.
                    SoulStoneItemDetailData.Action.Clear();
                    if (stoneListMerge!=null)
                    {
                        InitUpgradeStone(stoneListMerge);
                    }
                    MergeButton.SetActive(true);
                    BackgroundMerge.SetActive(true);
                    ExchangeButton.SetActive(false);
                    SourcePanle.SetActive(false);
                    BackgroundExchange.SetActive(false);
                    ExchangeItemPanle.SetActive(false);
                    MergeItemPanle.SetActive(true);
                }break;
            case SoulWindowOpenType.Exchange:
                {
                    // Exchange slots are reused components, so their old registrations must be
                    // removed before Init adds them again.
                    SoulStoneItemData.Actions.Clear();
                    if (stoneListExchange!=null)
                    {
                        InitExchangeStone(stoneListExchange);
                    }
                    MergeButton.SetActive(false);
                    BackgroundMerge.SetActive(false);
                    ExchangeButton.SetActive(true);
                    SourcePanle.SetActive(true);
                    BackgroundExchange.SetActive(true);
                    ExchangeItemPanle.SetActive(true);
                    MergeItemPanle.SetActive(false);
                    // The volume count is recalculated each time exchange mode opens.
                    InitExchangeStoneSource();
                }break;
        }
    }

    public override void OnClose()
    {
        PlayerManager.instance.Unregist(Property.gold, this);
        PlayerManager.instance.Unregist(Property.general_soul, this);

        SoulStonePackageViewScript view = global::SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneType.LivingStonePackage);
        if (view)
        {
            // Sends a request with op code 0 and the id of the package view's current general,
            // only while that view exists.
            RequestFactory.SendSoulStoneSystemRequest(0, 0, 0, view.CurrentGeneral.General_id, 0, 0);

        }
        base.OnClose();
    }

    private void InitExchangeStone(LivingStoneShopResponse stoneList)
    {
        // Entry i fills MovePositions[i], so the shop list must not be longer than the slot array.
        // Slots beyond the list keep their earlier data.
        for (int i = 0; i < stoneList.LivingStoneShopList.Count; i++)
        {
            MovePositions[i].GetComponent<SoulStoneMergeItem>().Init(new SoulStoneItemData
            {
                Description = stoneList.LivingStoneShopList[i].Description,
                Icon = stoneList.LivingStoneShopList[i].Icon,
                Id = stoneList.LivingStoneShopList[i].Id,
                Item_id = stoneList.LivingStoneShopList[i].Item_id,
                Kind = stoneList.LivingStoneShopList[i].Kind,
                Name = stoneList.LivingStoneShopList[i].Name,
                Need_level = stoneList.LivingStoneShopList[i].Need_level,
                Price = stoneList.LivingStoneShopList[i].Price,
                Color= stoneList.LivingStoneShopList[i].Color,
                Item_bag_num = stoneList.LivingStoneShopList[i].Item_bag_num,
            });
        }
    }

    public void UpdatePlayerProperty(Property p, object value)
    {
        switch (p)
        {
            // Convert.ToString returns an empty string for a null value.
            case Property.gold:Gold.text = Convert.ToString(value);break;
            case Property.general_soul:GeneralSoul.text = Convert.ToString(value);break;
        }
    }

    private void InitExchangeStoneSource()
    {
        PackageItem piPackage = PackageManager.instance.piPack;
        if (piPackage != null && piPackage.Bags != null)
        {
            int stoneNum = 0;
            // Adds up Nums over every bag stack with this item id, e.g. stacks of 3 and 5 give
            // "8". If the package or its bags are null, the label keeps its old text.
            List<GoodsItem> list = piPackage.Bags.FindAll(id => id.Response != null && id.Response.ItemId == 4004);
            foreach (GoodsItem goodsItem in list)
            {
                if (goodsItem.Response != null)
                {
                    stoneNum += goodsItem.Response.Nums;
                }
            }
            Volume.text = stoneNum.ToString();
        }
    }


    private void ClearItem()
    {
        // DestroyImmediate removes the old rows at once, so they are gone before new rows are
        // added and the grid repositions. Destroy would wait until the end of the frame.
        SoulStoneExchangItem[] itemArray = MergeGrid.GetComponentsInChildren<SoulStoneExchangItem>();
        if (itemArray != null)
        {
            foreach (SoulStoneExchangItem item in itemArray)
            {
                DestroyImmediate(item.gameObject, true);
            }
        }
    }


    private void InitUpgradeStone(LivingStoneUpgradeListResponse stoneList)
    {
        ClearItem();
        // Each entry instantiates its own row from the loaded prefab and fills it from the
        // response.
        for (int i = 0; i < stoneList.LivingStoneUpgradeList.Count; i++)
        {
            SoulStoneExchangItem obj = (SoulStoneExchangItem)Instantiate(Resources.Load<SoulStoneExchangItem>("Prefabs/Scene/HuenShiHeCheng"));
            if (obj)
            {
                obj.Init(new SoulStoneItemDetailData
                {
                    ConsumeNum =stoneList.LivingStoneUpgradeList[i].ConsumeNum,
                    Description =stoneList.LivingStoneUpgradeList[i].Description,
                    Icon_id = stoneList.LivingStoneUpgradeList[i].Icon_id,
                    Kind = stoneList.LivingStoneUpgradeList[i].Kind,
                    Level = stoneList.LivingStoneUpgradeList[i].Level,
                    MagicAttack = stoneList.LivingStoneUpgradeList[i].MagicAttack,
                    MagicDefense = stoneList.LivingStoneUpgradeList[i].MagicDefense,
                    MaterialId = stoneList.LivingStoneUpgradeList[i].MaterialId,
                    MaterialNum = stoneList.LivingStoneUpgradeList[i].MaterialNum,
                    PhysicsAttack = stoneList.LivingStoneUpgradeList[i].PhysicsAttack,
                    PhysicsDefense=stoneList.LivingStoneUpgradeList[i].PhysicsDefense,
                    SkillAttack =stoneList.LivingStoneUpgradeList[i].SkillAttack,
                    SkillDefense=stoneList.LivingStoneUpgradeList[i].SkillDefense,
                    Stone_id=stoneList.LivingStoneUpgradeList[i].Stone_id,
                    Stone_name=stoneList.LivingStoneUpgradeList[i].Stone_name,
                    MaterialBagNum = stoneList.LivingStoneUpgradeList[i].MaterialBagNum,
                    NeedLevel = stoneList.LivingStoneUpgradeList[i].NeedLevel
                });
                obj.transform.parent = MergeGrid.transform;
                obj.transform.localScale = Vector3.one;

                // Turning sorting off lays rows out in child order, and repositioning after each
                // row keeps the grid in step.
                MergeGrid.sorted = false;
                MergeGrid.Reposition();
            }
        }
    }

    public override void OnBack()
    {
        base.OnBack();
        // Resetting the tab index lets the next tab click send its request again.
        _currentStoneIdx = 0;
    }
    /// <summary>
    /// The three exchange tabs send op 1 with category 1 to 3 and replay the slide-in animation.
    /// The six Category tabs send op 3 with category 1 to 6 and have no animation.
    /// </summary>
    private void GeneralExchange()//将魂兑换物
    {
        if (_currentStoneIdx != 1)
        {
            PlayItemAnimation();
            RequestFactory.SendSoulStoneSystemRequest(1, 1, 0,0, 0, 0);
            _currentStoneIdx = 1;
        }
    }

    private void GlodExchange()//元宝兑换物
    {
        if (_currentStoneIdx != 2)
        {
            PlayItemAnimation();
            RequestFactory.SendSoulStoneSystemRequest(1, 2, 0, 0, 0, 0);
            _currentStoneIdx =  2;
        }
    }

    private void VolumeExchange()//锦册兑换
    {
        if (_currentStoneIdx != 3)
        {
            PlayItemAnimation();
            RequestFactory.SendSoulStoneSystemRequest(1, 3, 0, 0, 0, 0);
            _currentStoneIdx =  3;
        }
    }

    private void PlayItemAnimation()//列表项动画
    {
        foreach (TweenPosition tweenPosition in MovePositions)
        {
            // Reset followed by Play(true) restarts each tween forward from its start position.
            tweenPosition.Reset();
            tweenPosition.Play(true);
        }
    }

    private void Category1()
    {
        if (_currentStoneIdx != 1)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 1, 0, 0, 0, 0);
            _currentStoneIdx = 1;
        }
    }

    private void Category2()
    {
        if (_currentStoneIdx != 2)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 2, 0, 0, 0, 0);
            _currentStoneIdx = 2;
        }
    }

    private void Category3()
    {
        if (_currentStoneIdx != 3)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 3, 0, 0, 0, 0);
            _currentStoneIdx = 3;
        }
    }

    private void Category4()
    {
        if (_currentStoneIdx != 4)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 4, 0, 0, 0, 0);
            _currentStoneIdx = 4;
        }
    }
    private void Category5()
    {
        if (_currentStoneIdx != 5)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 5, 0, 0, 0, 0);
            _currentStoneIdx = 5;
        }
    }

    private void Category6()
    {
        if (_currentStoneIdx != 6)
        {
            RequestFactory.SendSoulStoneSystemRequest(3, 6, 0, 0, 0, 0);
            _currentStoneIdx = 6;
        }
    }
}
