/*
 * Lists the open multi-player dungeon teams and keeps the list in step with server messages.
 * Response fills the rows when the activity is on or clears them when it is off. The update and
 * delete methods add, refresh or remove one row by Dungeon_instance_id, and deleting the dungeon
 * shown in the team panel also dissolves that panel. Leaving the screen reports the player offline
 * for the current team, if any.
 */
using UnityEngine;
using System.Collections.Generic;

using com.think.messages;
using com.think.data.prefab;
using com.think.data.cache.player;

public class PeopleVierScript : SceneViewer {

	public PropleTeamListScript teamList;
    public UITable gridDungeonList;
    /// <summary>
    /// Row prefab, fetched on first need and reused afterwards.
    /// </summary>
    Object mPrefabsItem;
    public UILabel labelViewTips;
    /// <summary>
    /// Activity state from the last Response; also copied to the team panel, which reads it when
    /// filling its slots.
    /// </summary>
    bool Is_Activity;

    List<PropleListItemScript> list = new List<PropleListItemScript>();

	protected override void _OnStart () 
    {
        base._OnStart();
	}

    public PersonsDungeonListResponse Response
    {
        set
        {
            Is_Activity = value.Is_activity;
            teamList.Is_Activity = Is_Activity;
            if (Is_Activity)
            {
                if (value.ListPersonsDungeon != null)
                {
                    if (mPrefabsItem == null)
                    {
                        mPrefabsItem = PrefabComponentManager.instance.GetPrefabComponent(Param.PEOPLE_TRAM_ITEM);
                    }
                    foreach (var dungeon in value.ListPersonsDungeon)
                    {
                        // Each row script is looked up among the children of the instantiated
                        // prefab.
                        PropleListItemScript propleListItems = Utils.getInst(gridDungeonList.gameObject, mPrefabsItem).GetComponentInChildren<PropleListItemScript>();
                        propleListItems.Response = dungeon;
                        list.Add(propleListItems);
                    }
                }
                Utils.SetActive(labelViewTips.gameObject, false);
            }
            else
            {
                Utils.SetActive(labelViewTips.gameObject, true);
                // Turning the activity off destroys every row and empties the list.
                if (list != null && list.Count > 0)
                {
                    foreach (var item in list)
                    {
                        Destroy(item.gameObject);
                    }
                    list.Clear();
                }
            }
        }
    }

    public PersonsDungeonUpdateNumberResponse DungeonUpdateNumberResponse
    {
        set 
        {
            if (list != null)
            {
                foreach (var item in list)
                {
                    // Only the first row with a matching instance id is updated; unknown ids are
                    // ignored.
                    if (item.Response.Dungeon_instance_id == value.Dungeon_instance_id)
                    {
                        item.SetDungeonPlayerNum(value.Number);
                        break;
                    }
                }
            }
        }
    }

    public void UpdatePersonsDungeonResponse(PersonsDungeonResponse res)
    {
        if (list != null)
        {
            foreach (var item in list)
            {
                // An existing row is refreshed in place and the method returns; otherwise a new
                // row is added and the table is laid out again.
                if (item.Response.Dungeon_instance_id == res.Dungeon_instance_id)
                {
                    item.Response = res;
                    return;
                }
            }
        }

        if (mPrefabsItem == null)
        {
            mPrefabsItem = PrefabComponentManager.instance.GetPrefabComponent(Param.PEOPLE_TRAM_ITEM);
        }
        PropleListItemScript propleListItems = Utils.getInst(gridDungeonList.gameObject, mPrefabsItem).GetComponentInChildren<PropleListItemScript>();
        propleListItems.Response = res;
        list.Add(propleListItems);

        gridDungeonList.Reposition();

        Utils.SetActive(labelViewTips.gameObject, false);
    }

    public void DelPersonsDungeonResponse(int dungeon_instance_id)
    {
        if (list != null)
        {
            foreach (var item in list)
            {
                if (item.Response.Dungeon_instance_id == dungeon_instance_id)
                {
                    // The break right after Remove is needed: continuing a foreach over a List
                    // after changing it throws InvalidOperationException.
                    list.Remove(item);
                    Destroy(item.gameObject);
                    break;
                }
            }
            gridDungeonList.Reposition();
        }
        // If the deleted dungeon is the one shown in the team panel, the panel returns to its
        // empty state.
        if (teamList != null && teamList.playerListResponse != null && dungeon_instance_id == teamList.playerListResponse.Dungeon_instance_id)
        {
            teamList.DissolutionTeam();
        }
        if (list.Count == 0)
        {
            // With no rows left, the tip shows only while the activity is off.
            Utils.SetActive(labelViewTips.gameObject, !Is_Activity);
        }
    }

    protected override void _OnDestroy()
    {
        // Sends the instance and dungeon ids of the current team, or 0 for both when the player
        // has no team.
        RequestFactory.SendPersonsDungeonRequest(
            (byte)PersonsDungeonType.PROPLE_OFFLINE,
            teamList.playerListResponse != null ? teamList.playerListResponse.Dungeon_instance_id : 0,
            teamList.playerListResponse != null ? teamList.playerListResponse.Dungeon_id : 0, 0);
        base._OnDestroy();
    }
}
