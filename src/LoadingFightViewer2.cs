/*
 * Fills the fight loading screen from the cached GameCache.fightResp and reacts to the two unlock
 * callbacks. Init loads the needed scene at once for a scene switch; for a fight, it sets up the
 * attacker and defender panels. UnLockNet either leaves a fight or carries on loading. UnLockScene
 * closes the loader and starts the fight.
 */
using System.Collections.Generic;
using UnityEngine;
using com.think.data.cache.lockscene;
using com.think.messages;

/// <summary>
/// 进入战斗的加载画面（双方武将见 loadingFightPlayerItem）；战斗场景加载后把战报交给它并开战。
/// </summary>
public class LoadingFightViewer2 : LoadingTypeViewer
{
    public loadingFightPlayerItem attackerItem;
    public loadingFightPlayerItem targetItem;

    protected override void Init(LockSceneItem item)
    {
        if (item.Style == (byte)LoadingType.Switch)
        {
            loadNecessaryScene(); // 切换场景：不等网络，场景加载后解锁
            return;
        }
        // Any other style, or a fight with no cached response, leaves both panels untouched.
        if (item.Style != (byte)LoadingType.Fight || GameCache.fightResp == null)
        {
            return;
        }
        InitItem(attackerItem, true, GameCache.fightResp.AttackerFriend);
        InitItem(targetItem, false, GameCache.fightResp.TargetFriend);
    }

    private void InitItem(loadingFightPlayerItem playerItem, bool isPlayer, Dictionary<byte, FightFriendDataResponse> friends)
    {
        // The panel gets its owner and side before InitView runs. It then gets one white-tinted
        // icon per friend, keyed by the byte slot.
        playerItem.MParnt = this;
        playerItem.IsPlayer = isPlayer;
        playerItem.InitView();
        if (friends != null)
        {
            foreach (KeyValuePair<byte, FightFriendDataResponse> friend in friends)
            {
                playerItem.SetGeneralIcon(friend.Key, friend.Value.Icon, Color.white, 0);
            }
        }
    }

    public override void UnLockNet()
    {
        // Style 8 with SceneId 0 removes scenes 60621 and 50106, both by id and by instance,
        // before BackScene runs. It then closes this loader.
        if (Item.Style == 8 && Item.SceneId == 0)
        {
            // 离开战斗：关掉战斗和战果场景，回到战斗前的场景
            SceneManager.Instance.RemoveSceneId(60621);
            SceneManager.Instance.RemoveScene(60621);
            SceneManager.Instance.RemoveSceneId(50106);
            SceneManager.Instance.RemoveScene(50106);
            SceneManager.Instance.BackScene();
            ParentViewer.OnBack();
            return;
        }
        loadNecessaryScene();
    }

    public override void UnLockScene()
    {
        // The FightView is looked up before this loader closes, and only for fight loads. Its
        // response is set before OnBeginFight is called.
        FightView fight = Item.Style == (byte)LoadingType.Fight ? SceneManager.Instance.getSceneViewer<FightView>(Item.SceneId) : null;
        ParentViewer.OnBack();
        if (fight != null && GameCache.fightResp != null)
        {
            fight.Response = GameCache.fightResp;
            fight.OnBeginFight();
        }
    }
}
