using System.Collections.Generic;
using com.think.data.cache.general;
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

/// <summary>
/// 武将列表（布阵、训练界面的部件）：玩家的全部武将，上阵或训练中的由界面隐藏。
/// </summary>
public class GeneralsListScript : ComponentViewer
{
    public UIGrid grid;

    private List<GeneralListItemViewScript> items;

    void Start()
    {
        init();
    }

    private void init()
    {
        if (items != null)
        {
            return;
        }
        items = new List<GeneralListItemViewScript>();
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
            items.Add(item);
        }
        grid.Reposition();
    }

    public GeneralListItemViewScript findGeneralListItem(int generalId)
    {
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

    public void Hide(int generalId)
    {
        setActive(generalId, false);
    }

    public void Wake(int generalId)
    {
        setActive(generalId, true);
    }

    private void setActive(int generalId, bool active)
    {
        GeneralListItemViewScript item = findGeneralListItem(generalId);
        if (item != null)
        {
            Utils.SetActive(item.gameObject, active);
            grid.Reposition();
        }
    }
}
