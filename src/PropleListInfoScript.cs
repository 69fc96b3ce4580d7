/*
 * One member slot of the team panel. SetPropleListInfo stores the team ids and shows either a
 * member or an empty slot. A member gets a captain mark and a quit or kick button depending on who
 * is viewing; an empty slot gets a recruit button. DelPlayer turns a filled slot back into an
 * empty one. ClertPlayer maps the slot state to an invite, leave, disband or kick request, and
 * OnOperation opens another member's profile.
 */
using UnityEngine;
using com.think.data.cache.player;
using com.think.messages;

public class PropleListInfoScript : MonoBehaviour {

    public UILabel labelName;
    public UILabel labelDuiZhang;
    public UILabel labelLv;
    public UILabel labelButton;
    public GameObject objButton;

    public PersonsDungeonPlayersResponse Response
    {
        get;
        set;
    }

    public int CaptainId
    {
        get;
        set;
    }

    public int PlayerUserId
    {
        get;
        set;
    }

    public bool Is_Activity
    {
        get;
        set;
    }
    public int DungeonId
    {
        get;
        set;
    }
    public int DungeonInstanceId
    {
        get;
        set;
    }

    public PropleTeamListScript MParnt_Prople
    {
        get;
        set;
    }

    public void SetPropleListInfo(PersonsDungeonPlayersResponse response, int captainId, bool is_Activity, int dungeonInstanceId, int dungeonId)
    {
        SetDungeonId(captainId, is_Activity, dungeonInstanceId, dungeonId);
        Response = response;
        if (response != null)
        {
            labelName.text = response.User_name;
            labelLv.text = response.Level + "级";
            // The viewer's own id is refreshed only when a member is shown; DelPlayer later
            // compares the value kept from the last filled slot.
            PlayerUserId = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.user_id));
            if (response.User_id == captainId)
            {
                Utils.SetActive(labelDuiZhang.gameObject, true);
                Utils.SetActive(objButton, false);
            }
            else if (PlayerUserId == captainId)
            {
                Utils.SetActive(objButton, true);
                Utils.SetActive(labelDuiZhang.gameObject, false);
                labelButton.text = "踢出";
            }
            else
            {
                Utils.SetActive(objButton, false);
            }
            // This second chain runs after the first and can override it. Example: the captain
            // viewing their own row first gets the mark and no button, then this chain hides the
            // mark and shows 退出. A member viewing the captain's row keeps the mark and gets no
            // button.
            if (response.User_id == PlayerUserId)
            {
                Utils.SetActive(labelDuiZhang.gameObject, false);
                Utils.SetActive(objButton, true);
                labelButton.text = "退出";
            }
            else if (PlayerUserId == captainId)
            {
                Utils.SetActive(objButton, true);
                Utils.SetActive(labelDuiZhang.gameObject, false);
                labelButton.text = "踢出";
            }
            else
            {
                Utils.SetActive(objButton, false);
            }
        }
        else
        {
            // For an empty slot, the recruit button is offered only while the activity is off.
            if (is_Activity)
            {
                Utils.SetActive(objButton, false);
            }
            else
            {
                Utils.SetActive(objButton, true);
                labelButton.text = "招募";
            }
        }
    }
    public void SetDungeonId(int captainId, bool is_Activity,int dungeonInstanceId,int dungeonId) 
    {
        CaptainId = captainId;
        Is_Activity = is_Activity;
        DungeonId = dungeonId;
        DungeonInstanceId = dungeonInstanceId;
    }

    /// <summary>
    /// Resets the slot to the waiting placeholders. The recruit button appears only for the captain
    /// while the activity is off.
    /// </summary>
    public void DelPlayer()
    {
        Response = null;
        labelName.text = "?等待加入";
        labelLv.text = "......";
        Utils.SetActive(labelDuiZhang.gameObject, false);
        if (PlayerUserId == CaptainId && !Is_Activity)
        {
            Utils.SetActive(objButton, true);
            labelButton.text = "招募";
        }
        else
        {
            Utils.SetActive(objButton, false);
        }
    }
    void OnOperation()
    {
        // Only filled slots of other players open the profile screen.
        if (Response != null && Response.User_id != PlayerManager.instance.Player_UserId) 
        {
            PlayerViewer playerViewer = SceneManager.Instance.loadScene<PlayerViewer>((int)SceneManager.Scene.PEOPLE_PLAYER);
            playerViewer.UserID = Response.User_id;
        }
    }

    public void ClertPlayer() 
    {
        // An empty slot sends INVITE. The viewer's own row sends INVITE_DROP for a captain or
        // INVITE_DROP_OUT otherwise, then resets the panel locally. Any other row sends
        // INVITE_DROP_OTHERS for that member.
        if (Response == null)
        {
            //招募
            RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.INVITE, DungeonInstanceId, DungeonId, 0);
        }
        else if (Response.User_id == PlayerUserId)
        {
            //成员退出或者解散
            if (PlayerUserId == CaptainId)
            {
                RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.INVITE_DROP, DungeonInstanceId, DungeonId, 
                    Response.User_id);
            }
            else
            {
                RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.INVITE_DROP_OUT, DungeonInstanceId, DungeonId,
                    Response.User_id);
            }
            // MParnt_Prople must be set; the team panel assigns it before filling the slot.
            MParnt_Prople.DissolutionTeam();
        }
        else
        {
            //踢出成员
            RequestFactory.SendPersonsDungeonRequest((byte)PersonsDungeonType.INVITE_DROP_OTHERS, DungeonInstanceId, DungeonId,
                   Response.User_id);
        }
    }
}
