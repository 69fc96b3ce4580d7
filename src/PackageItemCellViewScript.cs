/*
 * An equipment slot that sends the request to wear an item.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 武将身上的装备格；拖来的装备在这里穿上。
/// </summary>
public class PackageItemCellViewScript : MonoBehaviour
{
    /// <summary>
    /// 给武将穿上装备，发出请求时返回 true。
    /// </summary>
    public bool wear(BagResponse item, GeneralResponse general)
    {
        if (item == null || general == null)
        {
            return false;
        }
        // Passes the general's id, the item's instance id and its bag index; true only reports
        // that the call was made.
        RequestFactory.GetPackageOperation(4, general.General_id, item.InstanceID, item.Index);
        return true;
    }
}
