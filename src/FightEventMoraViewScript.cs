/*
 * Drives a dungeon encounter in which the player plays the MoraItem game against a general.
 * Setting ModeResponse fills both names and picks the reward icon. _OnStart loads the player
 * portrait and registers OnEndMore as the game's callback, and StartMora, run a second after
 * OnPlayerMoveEnd, shows and starts the game. The result code from MoraItem decides which dungeon
 * request is sent.
 */
using UnityEngine;
using System;
using com.think.scene.fight;
using com.think.scene.fight.animation;
using com.think.scene.general;
using ThinkSSS;
using ThinkSSS.RequestApi.clicent;
using ThinkFramework.Core.Global.Event;
using com.think.battleformation;
using com.think.scene.dungeonMap;
using CellType = com.think.scene.fight.CellType;
using com.think.data.cache.player;

public class FightEventMoraViewScript : SceneViewer
{
    public MoraItem mItem;

    public UISprite spriteRewardIcon;
    public UITexture texturePlayer;
    public UILabel labelPlayerName;
    public UILabel labelMonsterName;
    public GameObject objReward;

    private byte rewardIndex = 0;
    private com.think.messages.DungeonGeneralModelResponse modeResponse;

    public com.think.messages.DungeonGeneralModelResponse ModeResponse
    {
        set
        {
            modeResponse = value;
            labelMonsterName.text = modeResponse.GeneralName;
            labelPlayerName.text = Convert.ToString(PlayerManager.instance.GetProperty(Property.userName));
            // Stored 1-based and sent that way with the result, so the icon array is read at
            // rewardIndex - 1; e.g. 3 shows the third icon.
            rewardIndex = (byte)Utils.GetRand(1, EventManager.instance.GetDiceIcon.Length);

            spriteRewardIcon.spriteName = EventManager.instance.GetDiceIcon[rewardIndex - 1];

            Utils.SetActive(spriteRewardIcon.gameObject, true);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();

        // Builds a fresh material using the player's icon texture loaded from Login/Player-<icon>.
        Material m = new Material(Shader.Find("Unlit/Transparent Colored"));
        string playerIcon = Convert.ToString(PlayerManager.instance.Icon);
        Texture2D playerTexture = Utils.LoadTextureAsResource("Login/Player-" + playerIcon) as Texture2D;
        m.mainTexture = playerTexture;
        texturePlayer.material = m;

        mItem.ECallBack = OnEndMore;
    }

    /// <summary>
    /// Result 0 sends event request 9 with reward data from GetIntData(2, rewardIndex, 0, 0) and
    /// calls SetDungeonGeneralIsSucc for the general. Result 1 closes the view and sends request 2.
    /// Any other code sends nothing.
    /// </summary>
    private void OnEndMore(int sussIndex)
    {
        if (sussIndex == 0)
        {
            // 成功
            RequestFactory.SendDungeonEventRequest(9, GameCache.CurrentDungeonId, modeResponse.General_id, GameCache.dungeonMapID, true, 0, true, Utils.GetIntData(2, rewardIndex, 0, 0));

            SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon).SetDungeonGeneralIsSucc(modeResponse.General_id);
        }
        else if (sussIndex == 1)
        {
            OnBack();
            // 放弃
            RequestFactory.SendDungeonRequest(2, GameCache.CurrentDungeonId, modeResponse.General_id, GameCache.dungeonMapID, false, 0, true);
        }
    }


    /// <summary>
    /// Closes the view half a second after the tips end.
    /// </summary>
    protected override void EndViewTips()
    {
        Invoke("OnBack", 0.5f);
    }

    private void OnPlayerMoveEnd(TweenPosition tw)
    {
        Invoke("StartMora", 1f);
    }

    void StartMora()
    {
        Utils.SetActive(mItem.gameObject, true);
        Utils.SetActive(objReward, true);

        mItem.StartMore();
    }
}
