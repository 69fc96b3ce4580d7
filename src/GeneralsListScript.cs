/*
 * Builds one list entry per general from GeneralManager's list. The entries are built lazily, and
 * only once. Start registers this list for general updates and OnDestroy unregisters it. Every
 * public lookup calls init first, so a parent may hide or wake entries before Start runs. Entries
 * stay in items even after they are moved under other parents, which is why Hide checks each
 * entry's current parent.
 */
using System.Collections.Generic;
using com.think.data.cache;
using com.think.data.cache.general;
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 武将列表（布阵、训练界面的部件）：玩家的全部武将，上阵或训练中的由界面隐藏。
/// 选中的武将以 OnActivateGeneral 通知界面；建好后以 UpdateGeneralList 把全部武将交给界面（布阵界面放上阵的）；
/// 武将被删（解雇）时从列表拿掉，以 OnDeleteGeneral 通知界面。
/// </summary>
public class GeneralsListScript : ComponentViewer, IGeneralUpdater
{
    public UIGrid grid;

    /// <summary>
    /// Null until init runs. The parent receives this same list object in UpdateGeneralList, so
    /// later removals show up there too.
    /// </summary>
    private List<GeneralListItemViewScript> items;

    void Start()
    {
        init();
        GeneralManager.instance.regist(this);
    }

    void OnDestroy()
    {
        GeneralManager.instance.unregist(this);
    }

    public void UpdateItem(IUpdateItem item, UpdateType type)
    {
        // Only Delete updates of general items are handled; any other update returns at once. The
        // parent is told about the deletion even when no entry matched the general.
        if (type != UpdateType.Delete || item.GetUpdateItemType() != UpdateItemType.General)
        {
            return;
        }
        GeneralResponse general = ((GeneralItem)item).Response;
        GeneralListItemViewScript listItem = findGeneralListItem(general.General_id);
        if (listItem != null)
        {
            items.Remove(listItem);
            Destroy(listItem.gameObject);
            grid.Reposition();
        }
        if (ParentViewer != null)
        {
            ParentViewer.SendMessage("OnDeleteGeneral", general, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void UpdateItemList(List<IUpdateItem> items)
    {
    }

    private void init()
    {
        // Returns early once items exists, so repeated calls from Start and from lookups build the
        // grid only once.
        if (items != null)
        {
            return;
        }
        items = new List<GeneralListItemViewScript>();
        // Prefab 5001 is instantiated under the grid for each general. If the instance has no
        // GeneralListItemViewScript in its hierarchy, one is added to its root.
        Object prefab = PrefabComponentManager.instance.GetPrefabComponent(5001);
        foreach (GeneralResponse general in GeneralManager.instance.GeneralList)
        {
            GameObject go = Utils.getInst(grid.gameObject, prefab);
            GeneralListItemViewScript item = go.GetComponentInChildren<GeneralListItemViewScript>();
            if (item == null)
            {
                item = go.AddComponent<GeneralListItemViewScript>();
            }
            item.generalList = this;
            item.Response = general;
            if (ParentViewer != null)
            {
                item.EventReceiver = ParentViewer.gameObject;
                item.FunctionName = "OnActivateGeneral";
                // Giving every entry the parent's transform as radioButtonRoot puts them all in
                // one radio group, so checking one entry unchecks the others.
                item.GetComponent<UICheckbox>().radioButtonRoot = ParentViewer.transform;
            }
            items.Add(item);
        }
        // Lays out the grid immediately, rather than waiting for its next update.
        grid.Reposition();
        if (ParentViewer != null)
        {
            ParentViewer.SendMessage("UpdateGeneralList", items, SendMessageOptions.DontRequireReceiver);
        }
    }

    public GeneralListItemViewScript findGeneralListItem(int generalId)
    {
        // Searches all entries by General_id, including hidden and moved ones, and returns null
        // for an unknown id.
        init();
        foreach (GeneralListItemViewScript item in items)
        {
            if (item.Response.General_id == generalId)
            {
                return item;
            }
        }
        return null;
    }

    public void Hide(GeneralResponse general)
    {
        Hide(general.General_id);
    }

    /// <summary>
    /// 从列表里拿掉：还在列表里的藏起来，已放到别处（阵型格子）的不动。
    /// </summary>
    public void Hide(int generalId)
    {
        GeneralListItemViewScript item = findGeneralListItem(generalId);
        if (item != null && item.transform.parent == grid.transform)
        {
            Utils.SetActive(item.gameObject, false);
            grid.Reposition();
        }
    }

    /// <summary>
    /// 放回列表。
    /// </summary>
    public void Wake(int generalId)
    {
        GeneralListItemViewScript item = findGeneralListItem(generalId);
        if (item != null)
        {
            // Reparenting first brings back an entry that was moved elsewhere, before it is shown
            // and laid out again.
            item.transform.parent = grid.transform;
            Utils.SetActive(item.gameObject, true);
            grid.Reposition();
        }
    }
}
