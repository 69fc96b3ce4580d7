/*
 * Detail list of country-fight buffs. Assigning BuffResponse replaces the entry with the same Id
 * or adds a new one. Setting DelBuffCd removes the first entry with a matching Id. Either change
 * rebuilds the whole grid from the list.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.data.prefab;
using com.think.messages;

public class CountryFightBufferDetailViewer : SceneViewer
{
    public UIGrid grid;

    private List<ClanFightPlayerBuffResponse> buffs = new List<ClanFightPlayerBuffResponse>();

    public ClanFightPlayerBuffResponse BuffResponse
    {
        set
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].Id == value.Id)
                {
                    // A matching entry is replaced in place and keeps its position. For example,
                    // ids 3 and 5 with a new 5 stay in the order 3, 5.
                    buffs[i] = value;
                    Show();
                    return;
                }
            }
            buffs.Add(value);
            Show();
        }
    }

    /// <summary>
    /// Id of the buff that ended
    /// </summary>
    public int DelBuffCd
    {
        set
        {
            for (int i = 0; i < buffs.Count; i++)
            {
                if (buffs[i].Id == value)
                {
                    buffs.RemoveAt(i);
                    // An Id that is not in the list removes nothing, but the grid is still
                    // rebuilt.
                    break;
                }
            }
            Show();
        }
    }

    // 每个 Buff 一行（打开时的剩余时间）
    private void Show()
    {
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
        Object prefab = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_FIGHT_MAIN_BUFF_ITEM);
        foreach (ClanFightPlayerBuffResponse buff in buffs)
        {
            CountryFightBufferItem item = Utils.getInst(grid.gameObject, prefab).GetComponent<CountryFightBufferItem>();
            item.Response = buff;
            item.CancelInvoke("UpdateTime"); // 战场上的那一行在倒计时
        }
        grid.repositionNow = true;
    }
}
