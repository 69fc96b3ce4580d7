/*
 * Team panel for the player's own multi-player dungeon team, with three member slots.
 * playerListResponse fills the whole team and shows the captain's controls. PlayerResponse applies
 * a single member joining or leaving, and DissolutionTeam returns the panel to its create-team
 * state. When the captain has auto fight on, a team reaching three players starts the dungeon by
 * itself.
 */
using System.Text;
using UnityEngine;
using com.think.messages;
using com.think.data.cache.player;
using com.think.data.rule;

public class PropleTeamListScript : MonoBehaviour {

    public GameObject objButton;
    public GameObject objTeamList;
    public GameObject objFight;
    public PropleListInfoScript[] listInfo;
    public UISprite spriteAutoFightBackground;
    /// <summary>
    /// Captain's user id from the last full team list. It is compared with the viewer's own id to
    /// decide the captain-only controls.
    /// </summary>
    int user_id;
    public GameObject objButtonInvite;
    public GameObject parentAutoFight;
    PersonsDungeonPlayersListResponse response;
    /// <summary>
    /// Toggled by OnAutoFight; it starts off.
    /// </summary>
    bool isAutoFight = false;
    public bool Is_Activity { get; set; }

	/// <summary>
	/// The panel starts with no team, fight or invite controls shown.
	/// </summary>
	void Awake ()
    {
        Utils.SetActive(objTeamList, false);
        Utils.SetActive(objFight, false);
        Utils.SetActive(objButtonInvite, false);
    }

    public PersonsDungeonPlayersListResponse playerListResponse
    {
        get 
        {
            return response;
        }
        set 
        {
            response = value;
            user_id = value.User_id;
            // Exactly three slots are filled, so listInfo needs at least three entries; slots
            // beyond the player count are shown empty.
            for (int i = 0; i < 3; i++)
            {
                listInfo[i].MParnt_Prople = this;
                listInfo[i].SetPropleListInfo(i < value.ListPlayer.Count ? value.ListPlayer[i] : null, user_id, Is_Activity, value.Dungeon_instance_id, value.Dungeon_id);
            }
            Utils.SetActive(objButton, false);
            Utils.SetActive(objTeamList, true);
            int key = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.user_id));
            // Fight needs the viewer to be captain with at least two players. Invite needs the
            // viewer to be captain with the activity on.
            Utils.SetActive(objFight, key == user_id && value.ListPlayer.Count > 1);
            Utils.SetActive(objButtonInvite, Is_Activity && key == user_id);
            // Example: a captain with auto fight on and three players in the list sends DO_DUNGEON
            // immediately.
            if (key == user_id && isAutoFight && value.ListPlayer.Count == 3)
            {
                RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.DO_DUNGEON, response.Dungeon_instance_id, response.Dungeon_id, 0);
            }
            Utils.SetActive(parentAutoFight, key == user_id);
        }
    }

    public PersonsDungeonPlayersResponse PlayerResponse
    {
        set
        {
            int key = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.user_id));
            // A message carrying the viewer's own id resets the whole panel.
            if (key == value.User_id)
            {
                DissolutionTeam();
            }
            else
            {
                PropleListInfoScript pliEnd = null;
                bool is_Delresult = false;
                // The message removes a listed member, or fills the first empty slot if the member
                // is not listed; with every slot full, the message is dropped. A match breaks the
                // loop, so pliEnd is used only when the full scan found no match.
                foreach (PropleListInfoScript li in listInfo)
                {
                    if (li.Response == null && pliEnd == null)
                    {
                        pliEnd = li;
                    }
                    if (li.Response != null && li.Response.User_id == value.User_id)
                    {
                        li.DelPlayer();
                        is_Delresult = true;
                        break;
                    }
                }
                if (!is_Delresult)
                {
                    if (pliEnd != null)
                    {
                        pliEnd.MParnt_Prople = this;
                        // The ids come from the last full team list, so response must already be
                        // set.
                        pliEnd.SetPropleListInfo(value, user_id, Is_Activity, response.Dungeon_instance_id, response.Dungeon_id);
                    }
                }

                int itemCount = 0;
                foreach (PropleListInfoScript li in listInfo)
                {
                    if (li.Response != null)
                    {
                        itemCount++;
                    }
                }
                // Captain-only: the invite and fight buttons follow the new count, and auto fight
                // starts the dungeon at three players, as in playerListResponse.
                if (key == user_id)
                {
                    Utils.SetActive(objButtonInvite, Is_Activity);
                    if (itemCount > 1)
                    {
                        Utils.SetActive(objFight, true);
                        if (isAutoFight && itemCount == 3)
                        {
                            RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.DO_DUNGEON,
                                response.Dungeon_instance_id, response.Dungeon_id, 0);
                        }
                    }
                }
            }
        }
    }

    void OnAutoFight()
    {
        isAutoFight = !isAutoFight;
        spriteAutoFightBackground.spriteName = isAutoFight ? "10116" : "10115";
    }
    
    void OnInvite()
    {
        //发信息
        StringBuilder sb = new StringBuilder();
        sb.Append(System.Convert.ToString(PlayerManager.instance.GetProperty(Property.userName)));
        sb.Append("发起多人副本战！快来参加。");
        // Posts the viewer's name and a call to join as a guild chat message.
        RequestFactory.sendChatRequest((byte)com.think.manager.chat.ChatType.GUILD, string.Empty, sb.ToString());
    }

    void OnCreateTeam()
    {
        SceneManager.Instance.loadScene((int)SceneManager.Scene.PEOPLE_CREATE);
    }

    void OnFight() 
    {
        RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.DO_DUNGEON, response.Dungeon_instance_id, response.Dungeon_id, 0);
    }

    internal void DissolutionTeam()
    {
        Utils.SetActive(objButton, true);
        Utils.SetActive(objTeamList, false);
        Utils.SetActive(objFight, false);
        // Each slot resets through DelPlayer, which decides per slot whether to show recruit.
        foreach (PropleListInfoScript li in listInfo)
        {
            li.DelPlayer();
        }
    }
}
