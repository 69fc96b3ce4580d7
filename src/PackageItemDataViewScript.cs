/*
 * An equipment entry that links a bag item to the slot view that can wear it.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 装备格里的一件装备。
/// </summary>
public class PackageItemDataViewScript : MonoBehaviour
{
    public PackageItemCellViewScript CellViewer;

    public BagResponse Response { get; set; }
}
