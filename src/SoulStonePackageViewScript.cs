/*
 * Soul stone screen for one general: equipped stones sit in the EquipItems slots and owned stones
 * in a grid of maxPackBoxNum bag cells built in _OnStart. Selecting a general sends a soul stone
 * request, and InitItem, given a PlayerLivingStoneBagResponse, destroys the old stone objects and
 * rebuilds the equipped and bag stones. The set bonus text depends on how many equipped stones are
 * level 5 or higher. GetSlot, CheckKind and GetSoulStoneNumber answer lookups against the stones
 * currently in place.
 */
using System;
using System.Collections.Generic;
using com.think.data.cache.general;
using com.think.data.cache.package;
using com.think.messages;
using UnityEngine;

public class SoulStonePackageViewScript : SceneViewer
{
    /// <summary>
    /// Cell i of the bag grid, and InitBagItem puts bag entry i into it.
    /// </summary>
    private readonly List<SoulStoneItemPackage> _itemPackages = new List<SoulStoneItemPackage>();
    public NewGeneralAttribute GeneralAttributes;
    public UIGrid TablePackage;
    public SoulStoneEquipItem[] EquipItems;
    public UILabel[] SpecialAttribute1;
    public UILabel[] SpecialAttribute2;
    public DragDropRoot DragItems;
    /// <summary>
    /// Levels of equipped stones at level 5 or above, sorted ascending to choose the bonus texts.
    /// </summary>
    private readonly List<int> _levesList = new List<int>();
    
    public GeneralResponse CurrentGeneral { get; set; }

    protected override void _OnStart()
    {
        base._OnStart();
        InitGrid();
        EventHander.RunVoidFun("PackageViewScriptCloseOtherWnd");
    }

    /// <summary>
    /// 初始化装备和背包里生命石
    /// </summary>
    public void InitItem(PlayerLivingStoneBagResponse livingStoneBagResponse)
    {
        // A null reply keeps the current display.
        if (livingStoneBagResponse == null) return;
        Clear();
        InitEquipItem(livingStoneBagResponse.LivingStoneOnBody,livingStoneBagResponse.DirectAdd,livingStoneBagResponse.PercentAdd);
        InitBagItem(livingStoneBagResponse.PlayerLivingStoneBag);
    }

    /// <summary>
    /// 清空生命石
    /// </summary>
    private void Clear()
    {
        // The shared SoulStoneItemDataBag registries are emptied first, so lookups through Items
        // cannot reach destroyed stones.
        SoulStoneItemDataBag.Actions.Clear();
        SoulStoneItemDataBag.Items.Clear();
        // Stones under DragItems are destroyed too, along with those in equip slots and bag cells.
        var items = DragItems.GetComponentsInChildren<SoulStoneItem>();
        if (items != null)
            foreach (var item in items)
            {
                if (item)
                    DestroyImmediate(item.gameObject, true);
            }
        foreach (var soulStoneEquipItem in EquipItems)
        {
            soulStoneEquipItem.Clear();
            var item = soulStoneEquipItem.GetComponentInChildren<SoulStoneItem>();
            if (item)
                DestroyImmediate(item.gameObject, true);
        }
        foreach (var package in _itemPackages)
        {
            var item = package.GetComponentInChildren<SoulStoneItem>();
            if (item)
                DestroyImmediate(item.gameObject, true);
        }
    }

    /// <summary>
    /// 初始化装备生命石
    /// </summary>
    /// <param name="equipItemList">生命石列表</param>
    /// <param name="att1">暴击等属性加成</param>
    /// <param name="att2">攻防百分比加成</param>
    private void InitEquipItem(List<LivingStoneOnBodyDetailResponse> equipItemList,int att1,int att2)
    {
        _levesList.Clear();
        for (var index = 0; index < equipItemList.Count; index++)
        {
            var item = InstantiateGameObject<SoulStoneItem>("Prefabs/Item/SoulStoneItem");
            if (!item) continue;
            // Pos is 1-based: Pos 1 goes to EquipItems[0].
            item.Init(new SoulStoneItemDataBag {LivingStoneDetail = InstantiateSoulStoneDetail(equipItemList[index].LivingStoneDetail)}, EquipItems[equipItemList[index].Pos-1].transform);
            EquipItems[equipItemList[index].Pos - 1].Init(equipItemList[index].LivingStoneDetail);
            if (equipItemList[index].LivingStoneDetail.Level >= 5)
            {
                _levesList.Add(equipItemList[index].LivingStoneDetail.Level);
            }
        }
        _levesList.Sort();
        // Levels 7, 5 and 3 give [5, 7], a count of 2 and AttributeActivate(5, 0). Levels 9, 6 and
        // 8 give [6, 8, 9] and AttributeActivate(8, 6), meaning two stones of level 8 and three of
        // level 6. Any other count shows "无" for both bonuses.
        if (_levesList.Count == 2)
        {
            AttributeActivate(_levesList[0], 0, att1, att2);
        }
        else if (_levesList.Count == 3)
        {
            AttributeActivate(_levesList[1], _levesList[0], att1, att2);
        }
        else
        {
            AttributeTextShow(SpecialAttribute1, false, "无", string.Empty);
            AttributeTextShow(SpecialAttribute2, false, "无", string.Empty);
        }
    }
    /// <summary>
    /// 属性加成开启
    /// </summary>
    private void AttributeTextShow(UILabel[] text, bool isShow, string t1, string t2 = "")
    {
        // text[0] holds the bonus line, and text[1] holds the condition line, which isShow shows
        // or hides.
        text[0].text = t1;
        text[1].text = t2;
        text[1].gameObject.SetActive(isShow);
    }
    /// <summary>
    /// 属性加成显示逻辑判断
    /// </summary>
    /// <param name="minLv"> 宝石最靠下等级</param>
    /// <param name="middleLv">宝石中等等级</param>
    /// <param name="att1">暴击等属性加成</param>
    /// <param name="att2">攻防百分比加成</param>
    private void AttributeActivate(int minLv, int middleLv, int att1,int att2)
    {
        AttributeTextShow(SpecialAttribute1, true, "暴击、格挡、韧性、闪避、破击、命中各增加+"+ att1, "装备2颗" + minLv + "级宝石达成");
        // The second bonus appears only when att2 is above zero.
        if (att2 > 0)
            AttributeTextShow(SpecialAttribute2, true, "普攻、策攻、战攻、普防、策防、战防各增加"+ att2 + "%", "装备3颗" + middleLv + "级宝石达成");
        else
            AttributeTextShow(SpecialAttribute2, false, "无", string.Empty);
    }

    /// <summary>
    /// 初始化背包生命石
    /// </summary>
    /// <param name="bagItemList">生命石背包列表</param>
    private void InitBagItem(List<LivingStoneBagResponse> bagItemList)
    {
        // Bag entry index goes into _itemPackages[index], so there must be at least as many cells
        // as entries.
        for (var index = 0; index < bagItemList.Count; index++)
        {
            var item = InstantiateGameObject<SoulStoneItem>("Prefabs/Item/SoulStoneItem");
            if (!item) continue;
            item.Init(new SoulStoneItemDataBag
            {
                Amount = bagItemList[index].Amount,
                Instance_id = bagItemList[index].Instance_id,
                LivingStoneDetail = InstantiateSoulStoneDetail(bagItemList[index].LivingStoneDetail),
                Stone_id = bagItemList[index].Stone_id,
                User_id = bagItemList[index].User_id
            }, _itemPackages[index].transform);
        }
    }

    /// <summary>
    /// 实例化生命石详细信息
    /// </summary>
    /// <param name="livingStoneDetail">回调的数据源</param>
    /// <returns>背包和已装配的详细信息容器</returns>
    private SoulStoneItemDetailData InstantiateSoulStoneDetail(LivingStoneDetailResponse livingStoneDetail)
    {
        // Copies each detail field into a SoulStoneItemDetailData that the stone items hold.
        return new SoulStoneItemDetailData
        {
            ConsumeNum = livingStoneDetail.ConsumeNum,
            Description =livingStoneDetail.Description,
            Icon_id = livingStoneDetail.Icon_id,
            Kind = livingStoneDetail.Kind,
            Level = livingStoneDetail.Level,
            MagicAttack = livingStoneDetail.MagicAttack,
            MagicDefense = livingStoneDetail.MagicDefense,
            MaterialId = livingStoneDetail.MaterialId,
            MaterialNum = livingStoneDetail.MaterialNum,
            PhysicsAttack = livingStoneDetail.PhysicsAttack,
            PhysicsDefense = livingStoneDetail.PhysicsDefense,
            SkillAttack = livingStoneDetail.SkillAttack,
            SkillDefense = livingStoneDetail.SkillDefense,
            Stone_id = livingStoneDetail.Stone_id,
            Stone_name = livingStoneDetail.Stone_name,
            NeedLevel = livingStoneDetail.NeedLevel
        };
    }
    T InstantiateGameObject<T>(string path) where T : UnityEngine.Object
    {
        // Loads the prefab from Resources and returns a clone of it.
        return (T)Instantiate(Resources.Load<T>(path));
    }

    /// <summary>
    /// 初始化生命石背包池子
    /// </summary>
    public void InitGrid()
    {
        for (int i = 0; i < PackageManager.maxPackBoxNum; i++)
        {
            var item = InstantiateGameObject<SoulStoneItemPackage>("Prefabs/Item/SoulStoneItemPackage");
            if (!item) continue;
            item.Index = i;
            item.transform.parent = TablePackage.transform;
            item.transform.localScale = Vector3.one;
            _itemPackages.Add(item);
        }
        // Turning sorting off lets Reposition keep the cells in creation order instead of sorting
        // them by name.
        TablePackage.sorted = false;
        TablePackage.Reposition();
    }

    private void OnActivateGeneral(GeneralResponse general)
    {
        CurrentGeneral = general;
        GeneralAttributes.Response = general;
        // Sends soul stone request 0 with the selected general's id.
        RequestFactory.SendSoulStoneSystemRequest(0, 0, 0, CurrentGeneral.General_id);
    }

    private void OnGeneralAttribute()
    {
        if(CurrentGeneral != null)
        {
            // Refetches the general by id so the attribute scene gets GeneralManager's current
            // data.
            CurrentGeneral = GeneralManager.instance.GetGeneralById(CurrentGeneral.General_id);
            var viewer = SceneManager.loadScene<GeneralAttributeViewScript>(60038);
            if (viewer)
                viewer.Response = CurrentGeneral;
        }
    }

    private void Arrangement()
    {
        RequestFactory.SendSoulStoneSystemRequest(3, 1);
    }

    private void OnShop()
    {
        RequestFactory.SendSoulStoneSystemRequest(1, 1);
    }

    public SoulStoneEquipItem GetSlot()
    {
        // Returns the first equip slot with no stone child, or null when every slot holds one.
        foreach (var slot in EquipItems)
        {
            var item = slot.GetComponentInChildren<SoulStoneItem>();
            if (!item)
            {
                return slot;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns false when an equipped stone already has this Kind.
    /// </summary>
    public bool CheckKind(SoulStoneItemDetailData item)
    {
        for (var i = 0; i < EquipItems.Length; i++)
        {
            var tempItem = EquipItems[i].GetComponentInChildren<SoulStoneItem>();
            if (!tempItem) continue;
            var bag = SoulStoneItemDataBag.Items[tempItem];
            if (bag != null && bag.LivingStoneDetail.Kind == item.Kind)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Returns the Amount of the first bag cell whose stone has this id, without summing further
    /// cells, or 0 if none matches.
    /// </summary>
    public int GetSoulStoneNumber(int stoneId)
    {
        foreach (var slot in _itemPackages)
        {
            var item = slot.GetComponentInChildren<SoulStoneItem>();
            if (!item) continue;
            var bag = SoulStoneItemDataBag.Items[item];
            if (bag != null && bag.Stone_id == stoneId) return bag.Amount ;
        }
        return 0;
    }

}
