/*
 * Equipment details for the wash screen. Assigning Bag shows the goods name, while the wash base
 * data, wash stone shop and purchase responses are only stored. UnlockXiLian feeds the bag carried
 * by an unlock response back through the Bag setter, and PlayJinJieAnimation activates and starts
 * the advance tween group.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 洗练界面上的装备详情。
/// </summary>
public class ProductionItemInfoScript : MonoBehaviour
{
    public UILabel labelName;
    public ActiveTweenGroup jinJieAnimation;

    private BagResponse bag;
    private EquipmentWashBaseDataResponse equipmentWashBaseDataResponse;
    private WashStoneShopResponse washStoneShopResponse;
    private WashStoneBuyResponse washStoneBuyResponse;

    /// <summary>
    /// 洗练的装备。
    /// </summary>
    public BagResponse Bag
    {
        get { return bag; }
        set
        {
            bag = value;
            // Without an ItemDetail, the bag is still stored but the name label keeps its old
            // text.
            if (value.ItemDetail != null)
            {
                labelName.text = value.ItemDetail.GoodsName;
            }
        }
    }

    public EquipmentWashBaseDataResponse EquipmentWashBaseDataResponse
    {
        get { return equipmentWashBaseDataResponse; }
        set { equipmentWashBaseDataResponse = value; }
    }

    /// <summary>
    /// 洗练石商店。
    /// </summary>
    public WashStoneShopResponse WashStoneShopResponse
    {
        get { return washStoneShopResponse; }
        set { washStoneShopResponse = value; }
    }

    /// <summary>
    /// 购买洗练石。
    /// </summary>
    public WashStoneBuyResponse WashStoneBuyResponse
    {
        get { return washStoneBuyResponse; }
        set { washStoneBuyResponse = value; }
    }

    /// <summary>
    /// 解锁洗练槽。
    /// </summary>
    public void UnlockXiLian(EquipmentWashOpenResponse response)
    {
        if (response.BagResponse != null)
        {
            // Going through the property rather than the field refreshes the name label as well; a
            // response without a bag changes nothing.
            Bag = response.BagResponse;
        }
    }

    /// <summary>
    /// 播放进阶动画。
    /// </summary>
    public void PlayJinJieAnimation()
    {
        Utils.SetActive(jinJieAnimation.gameObject, true);
        jinJieAnimation.OnStart();
    }
}
