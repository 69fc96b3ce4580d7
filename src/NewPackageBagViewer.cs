/*
 * Bag screen listing the player's items beside a list of generals. packageType chooses the view: 1
 * shows every slot with each item at its own Index, while 2 and 3 hide the slots and show only
 * items whose SingleGoodsType matches. Items come from the cached PackageManager.instance.piPack
 * or are requested at start, and later changes arrive through IPackageUpdater.UpdateItem.
 * Selecting a general sets currentGeneral, which OperationBagItem requires before it uses, equips
 * or sells anything.
 */
using System;
using System.Collections.Generic;
using com.think.data.cache;
using com.think.data.cache.general;
using com.think.data.cache.package;
using com.think.data.resource.image;
using com.think.data.resource.prefab;
using com.think.manager.dialog;
using com.think.messages;
using com.think.messages.resource;
using UnityEngine;

public class NewPackageBagViewer : SceneViewer, IPackageUpdater
{
    public UIPanel panelBag;
    public UIGrid grid;
    public GameObject objPrfabs;
    public UILabel labelPackageCell;//背包格子数量
    public UIGrid gridGeneral;
    public GameObject objGeneral;

    /// <summary>
    /// Captured in _OnStart and restored when the view type changes, so the scroll panel goes back
    /// to where it started.
    /// </summary>
    private Vector3 vPanel;
    private Vector4 vPanelClip;

    private int packageType = 0x01;
    /// <summary>
    /// Slot i of the grid is items[i]; CreatePackageItem fills it with maxPackBoxNum cells, and the
    /// code indexes it by bag Index or list position.
    /// </summary>
    private List<NewPackageItem_Bag> items = new List<NewPackageItem_Bag>(PackageManager.maxPackBoxNum);

    protected override void _OnStart()
    {
        base._OnStart();
        vPanel = panelBag.transform.localPosition;
        vPanelClip = panelBag.clipRange;
        // packageType starts at 1, so the slots are created here before any bag data is placed.
        if (packageType == 1)
        {
            InitPackage();
        }
        InitGenerals();
        // Without cached bag data, request 1 is sent with zeros; a later UpdateItem that adds a
        // PackageItem with OwnerUserID 0 fills the slots.
        if(PackageManager.instance.piPack == null)
        {
            RequestFactory.GetPackageOperation(1, 0, 0, 0);
        }
        else
        {
            InitPackageBags(PackageManager.instance.piPack);
        }
    }

    /// <summary>
    /// 初始化虚拟背包
    /// </summary>
    private void InitPackage()
    {
        for (int i = 0; i < PackageManager.maxPackBoxNum; i++)
        {
            CreatePackageItem(null, i);
        }
    }

    /// <summary>
    /// 选择背包类型
    /// </summary>
    private void OnPackage(int keyEvent)
    {
        // Choosing the current type again does nothing; a new type resets the panel and rebuilds
        // from the cached package, which must not be null.
        if (packageType != keyEvent)
        {
            packageType = keyEvent;
            panelBag.transform.localPosition = vPanel;
            panelBag.clipRange = vPanelClip;
            InitPackageBags(PackageManager.instance.piPack);
        }
    }

    /// <summary>
    /// 侠客
    /// </summary>
    public GeneralResponse currentGeneral { get; set; }

    /// <summary>
    /// 侠客详情点击事件回调
    /// </summary>
    private void OnActivateGeneral(NewGeneralListItem general)
    {
        currentGeneral = general.Response;
    }

    public void UpdateItem(IUpdateItem item, UpdateType type)
    {
        if (item.GetUpdateItemType() == UpdateItemType.UT_ITEM_INFO)
        {
            if (type == UpdateType.AddItem)
            {
                PackageItem pitem = item as PackageItem;
                // Only a package with OwnerUserID 0 rebuilds the list.
                if (pitem.OwnerUserID == 0)
                {
                    InitPackageBags(pitem);
                }
            }
        }
        else if (item.GetUpdateItemType() == UpdateItemType.UT_GOODS_INFO)
        {
            if (type == UpdateType.AddItem)
            {
                // Refreshes the slot already holding this InstanceID; an item whose InstanceID is
                // not shown gets no slot here.
                if (items.Count > 0)
                {
                    GoodsItem gitem = item as GoodsItem;
                    BagResponse mitem = gitem.Response;
                    if (IsPassItem(mitem))
                    {
                        for (int i = 0, len = items.Count; i < len; i++)
                        {
                            if (items[i].Response != null && items[i].Response.InstanceID == mitem.InstanceID)
                            {
                                items[i].Response = mitem;
                                break;
                            }
                        }
                    }
                }
            }
            else if (type == UpdateType.RemoveItem)
            {
                if (items.Count > 0)
                {
                    GoodsItem gitem = item as GoodsItem;
                    BagResponse mitem = gitem.Response;
                    // In view 1 the slot at the item's Index is emptied but stays visible; in
                    // filtered views the matching slot is hidden and the grid closes up.
                    if (packageType == 1)
                    {
                        items[mitem.Index].Response = null;
                    }
                    else
                    {
                        if (IsPassItem(mitem))
                        {
                            for (int i = 0, len = items.Count; i < len; i++)
                            {
                                if (items[i].Response != null && items[i].Response.InstanceID == mitem.InstanceID)
                                {
                                    Utils.SetActive(items[i].gameObject, false);
                                    items[i].Response = null;
                                    break;
                                }
                            }
                            grid.Reposition();
                        }
                    }
                }
            }
            else if (type == UpdateType.UpdateItem)
            {
                GoodsItem gitem = item as GoodsItem;
                BagResponse mitem = gitem.Response;
                // Only items not held by a general (GeneralID 0) are redrawn; in filtered views
                // the matching slot is also shown again.
                if (mitem.GeneralID == 0)
                {
                    if (packageType == 1)
                    {
                        items[mitem.Index].Response = mitem;
                    }
                    else
                    {
                        if (IsPassItem(mitem))
                        {
                            for (int i = 0, len = items.Count; i < len; i++)
                            {
                                if (items[i].Response != null && items[i].Response.InstanceID == mitem.InstanceID)
                                {
                                    items[i].Response = mitem;
                                    Utils.SetActive(items[i].gameObject, true);
                                    break;
                                }
                            }
                            grid.Reposition();
                        }
                    }
                }
            }
            // Refreshes the "count/limit" label, for example "25/40", after each goods change.
            labelPackageCell.text = PackageManager.instance.piPack.Bags.Count + "/" + PackageManager.PlayerBagUnLoackMaxNum;
        }
    }

    private void OnZhengLi()
    {
        // Sends package operation 5 with no item arguments.
        RequestFactory.GetPackageOperation(5, 0, 0, 0);
    }
    /// <summary>
    /// 初始化背包
    /// </summary>
    private void InitPackageBags(PackageItem pi)
    {
        // View 1 shows and empties every slot, then puts each entry at its own Index, so an Index
        // must be below the slot count. Filtered views hide every slot and show entry i in slot i.
        // For example, with [A type 1, B type 3, C type 1] in view 2, slots 0 and 2 show A and C.
        if (packageType == 1)
        {
            InitList(true);
            for (int i = 0, len = pi.Bags.Count; i < len; i++)
            {
                var bag = pi.Bags[i].Response;
                items[bag.Index].Response = bag;
            }
        }
        else
        {
            InitList(false);
            for (int i = 0, len = pi.Bags.Count; i < len; i++)
            {
                var bag = pi.Bags[i].Response;
                if (IsPassItem(bag))
                {
                    Utils.SetActive(items[i].gameObject, true);
                    items[i].Response = bag;
                }
            }
        }
        grid.Reposition();
        labelPackageCell.text = PackageManager.instance.piPack.Bags.Count + "/" + PackageManager.PlayerBagUnLoackMaxNum;
    }

    public void UpdateUnLock()
    {
        if (packageType == 1)
        {
            for (int i = 0, len = items.Count; i < len; i++)
            {
                if (items[i].IsLock)
                {
                    // Only locked slots are re-evaluated, so raising the limit from 20 to 30
                    // unlocks slots 20 to 29, and an unlocked slot is not locked again.
                    items[i].IsLock = i >= PackageManager.PlayerBagUnLoackMaxNum;
                }
            }
        }
    }

    /// <summary>
    /// 判断是否已声明类型(用于过滤)
    /// </summary>
    private bool IsPassItem(BagResponse bag)
    {
        // View 1 accepts every item, view 2 accepts SingleGoodsType 1 and view 3 accepts
        // SingleGoodsType 3; any other view accepts none.
        return packageType == 1 ||
        (bag.ItemDetail.SingleGoodsType == 1 && packageType == 2) ||
        (bag.ItemDetail.SingleGoodsType == 3 && packageType == 3);
    }

    /// <summary>
    /// 实例化背包
    /// </summary>
    /// <param name="bag"></param>
    /// <param name="index"></param>
    private void CreatePackageItem(BagResponse bag, int index)
    {
        // MParnt points the cell back at this viewer; slots at or past PlayerBagUnLoackMaxNum
        // start locked.
        var go = Utils.getInst(grid.gameObject, objPrfabs);
        if (go)
        {
            var item = go.GetComponent<NewPackageItem_Bag>();
            item.MParnt = this.gameObject;
            item.Response = bag;
            item.IsLock = index >= PackageManager.PlayerBagUnLoackMaxNum;
            item.BagIndex = (short)index;
            items.Add(item);
        }
    }

    /// <summary>
    /// 实例化侠客列表
    /// </summary>
    private void InitGenerals()
    {
        // Adds one list item per general in GeneralManager, each with MParnt set to this viewer.
        foreach (GeneralResponse general in GeneralManager.instance.GeneralList)
        {
            var go = Utils.getInst(gridGeneral.gameObject, objGeneral);
            if (go)
            {
                var item = go.GetComponent<NewGeneralListItem>();
                item.MParnt = this.gameObject;
                item.Response = general;
            }
        }
        gridGeneral.Reposition();
    }

    /// <summary>
    /// 实例化背包列表(true为虚拟背包)
    /// </summary>
    private void InitList(bool isActivate)
    {
        if (items.Count > 0)
        {
            for (int i = 0, len = items.Count; i < len; i++)
            {
                Utils.SetActive(items[i].gameObject, isActivate);
                items[i].Response = null;
            }
        }
    }

    private void OperationItem(BagResponse response)
    {
        // Hands this viewer and the item to the detail scene it loads.
        var viewer = SceneManager.loadScene<ItemDetailViewScript>(60008);
        if (viewer)
        {
            viewer.NewPackageBag = this;
            viewer.Response = response;
        }
    }

    public void UpdateItemList(List<IUpdateItem> items)
    {
    }

    /// <summary>
    /// 背包物品操作
    /// </summary>
    internal void OperationBagItem(int keyEvent, BagResponse bagResponse)
    {
        // With no general selected, every key event is ignored.
        if (currentGeneral == null)
        {
            return;
        }
        switch (keyEvent)
        {
            case 1:
                RequestFactory.GetPackageOperation(6, currentGeneral.General_id, bagResponse.InstanceID, bagResponse.Index);
                break;
            case 2:
                wear(bagResponse, currentGeneral);
                break;
            case 4:
                // Sends sell request 3 for the first slot with this InstanceID and clears it,
                // leaving it visible in view 1 and hiding it elsewhere; the grid is laid out again
                // only when a slot matched.
                var isSell = false;
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Response != null && bagResponse.InstanceID == items[i].Response.InstanceID)
                    {
                        RequestFactory.GetPackageOperation(3, currentGeneral.General_id, items[i].Response.InstanceID, items[i].Response.Index);
                        Utils.SetActive(items[i].gameObject, packageType == 1);
                        items[i].Response = null;
                        isSell = true;
                        break;
                    }
                }
                if (isSell)
                {
                    grid.Reposition();
                }
                break;
            case 5:
                // The item id is stored in GameCache before scene 60020 loads, and then this
                // viewer closes.
                GameCache.upgradeItemId = bagResponse.ItemDetail.ItemId;
                SceneManager.loadScene(60020);
                OnBack();
                break;

        }
    }

    /// <summary>
    /// Passes when the vocation flag is unset or when a listed value equals Soldiers_type; for
    /// example, "2,5" passes type 5. A mismatch opens a dialog instead of sending request 4.
    /// </summary>
    private void wear(BagResponse bagResponse, GeneralResponse currentGeneral)
    {
        var b = true;
        if (bagResponse.ItemDetail.__isset.requiedVocation)
        {
            string[] re_voc = bagResponse.ItemDetail.RequiedVocation.Split(',');
            var len = re_voc.Length;
            b = false;
            for (int i = 0; i < len; ++i)
            {
                var val = byte.Parse(re_voc[i]);
                if (val == currentGeneral.Soldiers_type)
                {
                    b = true;
                    break;
                }
            }
        }
        if (b)
        {
            RequestFactory.GetPackageOperation(4, currentGeneral.General_id, bagResponse.InstanceID, bagResponse.Index);
        }
        else
        {
            DialogManager.instance.OpenMessage("职业不符,请选择合适武器", null);
        }
    }

    /// <summary>
    /// 扩展背包
    /// </summary>
    private void AddCell()
    {
    }

    /// <summary>
    /// 跳转到商城
    /// </summary>
    private void OnToShop()
    {
        // Loads scene 60044 and then closes this viewer.
        this.SceneManager.loadScene(60044);
        OnBack();
    }
}
