/*
 * Scene viewer for the ordnance merchant screen. On start it runs the shared viewer start-up and
 * then sends a player ordnance bag request. Messages for the bag, the merchant, added items,
 * deletions and one-tap collection are kept in fields, and each setter or update method only
 * replaces the stored message. ColliderEnable switches the colliders on active objects at or below
 * this one on or off together.
 */
using UnityEngine;
using com.think.messages;

/// <summary>
/// 武器（军械）商人：商人、军械背包。
/// </summary>
public class WeiPaiViewScript : SceneViewer
{
    private PlayerOrdnanceBagResponse response;
    private OrdnanceBusinessmanResponse businessmanResponse;
    private OrdnanceBagResponse addResponse;
    private DeletePlayerOrdnanceResponse delResponse;
    private ListDeletePlayerOrdnanceResponse delListResponse;
    private PlayerYiJianOrdnanceBagResponse yiJianResponse;

    public PlayerOrdnanceBagResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 批量删除的军械。
    /// </summary>
    public ListDeletePlayerOrdnanceResponse DelListResponse
    {
        get { return delListResponse; }
        set { delListResponse = value; }
    }

    /// <summary>
    /// 一键收取。
    /// </summary>
    public PlayerYiJianOrdnanceBagResponse YiJianReResponse
    {
        get { return yiJianResponse; }
        set { yiJianResponse = value; }
    }

    public void UpdateOrdnanceBusinessmanResponse(OrdnanceBusinessmanResponse response)
    {
        businessmanResponse = response;
    }

    public void AddOrdnanceBagResponse(OrdnanceBagResponse response)
    {
        addResponse = response;
    }

    public void DelPlayerOrdnanceResponse(DeletePlayerOrdnanceResponse response, bool isUpdate, bool isAnimation)
    {
        delResponse = response;
    }

    /// <summary>
    /// 打开或关闭界面上的点击（等待服务器回应时关闭）。
    /// </summary>
    public void ColliderEnable(bool enable)
    {
        // GetComponentsInChildren also returns colliders on this object itself but skips inactive
        // children, so a collider under an object activated later keeps its previous enabled
        // state.
        Collider[] colliders = GetComponentsInChildren<Collider>();
        for (int i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = enable;
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        // This runs after base._OnStart so the shared viewer start-up has finished before the
        // request goes out.
        RequestFactory.SendPlayerOrdnanceBagRequest(1, 0);
    }
}
