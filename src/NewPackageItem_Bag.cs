/*
 * A bag slot that shows an item's icon and stack count and can be locked. On click it forwards its
 * BagResponse to MParnt as OperationItem unless it is locked or has no response.
 */
using System;
using UnityEngine;
using com.think.messages;

/// <summary>
/// 背包界面的一个格子；点击时把物品交给背包界面（OperationItem）。
/// </summary>
public class NewPackageItem_Bag : MonoBehaviour
{
    public UISprite icon;
    public UILabel num;
    public GameObject objLock;

    private BagResponse response;
    private bool isLock;

    public GameObject MParnt { get; set; }

    public short BagIndex { get; set; }

    public BagResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            // A slot counts as filled only when both the response and its item detail exist;
            // otherwise the icon and the count are hidden.
            bool hasItem = response != null && response.ItemDetail != null;
            Utils.SetActive(icon.gameObject, hasItem);
            // The count shows only for stacks above one: Nums 1 hides it, and Nums 5 shows 5.
            Utils.SetActive(num.gameObject, hasItem && response.Nums > 1);
            if (hasItem)
            {
                icon.spriteName = Convert.ToString(response.ItemDetail.IconID);
                num.text = Convert.ToString(response.Nums);
            }
        }
    }

    public bool IsLock
    {
        get { return isLock; }
        set
        {
            isLock = value;
            Utils.SetActive(objLock, isLock);
        }
    }

    private void OnClick()
    {
        if (!isLock && response != null && MParnt != null)
        {
            MParnt.SendMessage("OperationItem", response, SendMessageOptions.DontRequireReceiver);
        }
    }
}
