/*
 * Bag cell that shows an item's icon, stack count and upgrade marker, reports clicks to a parent
 * object and returns to its place when dropped on no usable target. Assigning Response redraws the
 * cell. MParnt must be set first, because Init uses it as the radio group root and OnActivate
 * sends it the click.
 */
using System;
using UnityEngine;
using com.think.data.resource.prefab;
using com.think.messages;

public class NewPackageItem : DraggableItem, IDroppable
{
    public UISprite icon;
    public UISprite upgrade;
    public UILabel num;

    private BagResponse response;
    private String functionName = "OnActivatePackageItem";

    public GameObject MParnt { get;  set; }

    public string FunctionName
    {
        get { return functionName; }
        set { functionName = value; }
    }

    public BagResponse Response
    {
        get { return response; }
        set
        {
            response = value;
            Init();
        }
    }

    private void Init()
    {
        // A null response, zero Nums or missing detail leaves the widgets as they were.
        if (response != null && response.Nums > 0 && response.ItemDetail != null)
        {
            icon.spriteName = Convert.ToString(response.ItemDetail.IconID);
            Utils.SetActive(icon.gameObject, true);
            // The count shows only for stacks above one; for example, Nums 3 shows "3".
            if (response.Nums > 1)
            {
                Utils.SetActive(num.gameObject, true);
                num.text = Convert.ToString(response.Nums);
            }
            else
            {
                Utils.SetActive(num.gameObject, false);
            }
            var uiCheckbox = gameObject.GetComponent<UICheckbox>();
            // Using MParnt as the radio root keeps at most one sibling cell checked at a time.
            uiCheckbox.radioButtonRoot = MParnt.transform;

            //升级
            Utils.SetActive(upgrade.gameObject, response.GeneralID != 0 && response.ItemDetail.IsUpgrade);
        }
    }

    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="isChecked"></param>
    private void OnActivate(bool isChecked)
    {
        if (isChecked && MParnt != null)
        {
            // Sends FunctionName, by default OnActivatePackageItem, with this cell to the parent;
            // no receiver is not an error.
            MParnt.SendMessage(FunctionName, this, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 拖拽释放
    /// </summary>
    protected override void Drop()
    {
        var col = UICamera.lastHit.collider;
        //侠客
        PackageItemCellViewScript cell = col == null ? null : col.GetComponent<PackageItemCellViewScript>();

        //装备切换
        PackageItemDataViewScript item = col == null ? null : col.GetComponent<PackageItemDataViewScript>();

        // A drop that hits neither a general cell nor an item data view sends the cell back.
        if (cell == null && item == null)
        {
            Back();
        }
    }

    public void OnDrop(GameObject go)
    {
    }
}
