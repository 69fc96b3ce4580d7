/*
 * Lets the player pick a dungeon to open a team for. On start it asks the server for the dungeon
 * list. Response builds one entry per dungeon war, or shows viewTip when the list is empty or
 * null. Choosing an entry sends a create request and then calls OnBack.
 */
using com.think.data.prefab;
using com.think.messages;
using UnityEngine;

public class PropleDungeonListScript : SceneViewer {

    public UIGrid grid;

    Object prfabs;

    public GameObject viewTip;

    protected override void _OnStart () 
    {
        base._OnStart();
        RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.DUNGEON_INFO, 0, 0, 0);

    }
    public DungeonWarListResponse Response
    {
        set 
        {
            prfabs = PrefabComponentManager.instance.GetPrefabComponent(Param.PEOPLE_CREATE_ITEM); 

                if (value.ListDungeonWar != null && value.ListDungeonWar.Count > 0)
                {
                    foreach (var dungeonWar in value.ListDungeonWar)
                    {
                        PropleDungeonInfoScript propleDungeonInfo = Utils.getInst(grid.gameObject , prfabs).GetComponentInChildren<PropleDungeonInfoScript>();
                        // The parent is set before Response so the entry can forward its
                        // selection.
                        propleDungeonInfo.mParnt = this;
                        propleDungeonInfo.Response = dungeonWar;
                    }

                    grid.Reposition();

                }
                else
                {
                    Utils.SetActive(viewTip, true);
                }

        }
    }

    public void OnSelectionDungeon(DungeonWarResponse dw)
    {
        // Only the dungeon id is sent, with instance id and the last argument 0; OnBack follows at
        // once without waiting for a reply.
        RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.CREATE_DUNGEON, 0, dw.Dungeon_id, 0);
       
            OnBack();
    }

}
