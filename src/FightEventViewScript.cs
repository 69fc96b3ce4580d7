/*
 * Runs the three-reel dice event for a dungeon general. OnStartDiceEvent runs only once; it swaps
 * the intro visuals for the dice, starts every reel, then stops them all 1.5 s later. Each reel
 * calls EndMove when it lands, and after the third report the shine plays. EndShine shows maxTip
 * when all three reels match, and CloseView sends the results and leaves.
 */
using ThinkSSS.RequestApi.clicent;
using UnityEngine;
using com.think.data.cache.player;

public class FightEventViewScript : SceneViewer
{
    /// <summary>
    /// 0:top
    /// 1:center
    /// 2:bottom
    /// </summary>
    public EventTickItem[] tickItems;
    public UILabel labelTip;
    public GameObject objReward;
    public TweenAlpha tAlpha;
    public GameObject maxTip;
    private bool isStart = false;
    public int General_Id { get; set; }
    public GameObject objDice;
    public GameObject diceCg;
    public UITexture textureBg;
    public UISprite spriteBackgroundFrame;
    private bool isStartDice;

    private void OnStop()
    {
        foreach (EventTickItem tki in tickItems)
        {
            tki.StopMove();
        }
    }

    /// <summary>
    /// Counts landed reels; the shine starts once three have reported.
    /// </summary>
    private int count = 0;
    public void EndMove()
    {
        count++;
        if (count >= 3)
        {
            Utils.SetActive(tAlpha.gameObject, true);
            tAlpha.eventReceiver = gameObject;
            tAlpha.callWhenFinished = "EndShine";
            tAlpha.Play(true);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
    }

    private void EndShine()
    {
        Utils.SetActive(tAlpha.gameObject, false);
        // maxTip appears only when all three ItemIndex values are equal.
        Utils.SetActive(maxTip, tickItems[0].ItemIndex == tickItems[1].ItemIndex && tickItems[1].ItemIndex == tickItems[2].ItemIndex);
        Invoke("CloseView", 1.5f);
    }

    void CloseView()
    {
        // Sends each result 1-based, with 1 as the first GetIntData value; e.g. indexes 0, 2, 2 go
        // out as 1, 3, 3.
        RequestFactory.SendDungeonEventRequest(9, GameCache.CurrentDungeonId, General_Id, GameCache.dungeonMapID, true, 0, true, Utils.GetIntData(1, (byte)(tickItems[0].ItemIndex + 1), (byte)(tickItems[1].ItemIndex + 1),
          (byte)(tickItems[2].ItemIndex + 1)));
        SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon).SetDungeonGeneralIsSucc(General_Id);
        Invoke("OnBack", 3f);
    }

    void OnStartDiceEvent()
    {
        if (!isStartDice)
        {
            Utils.SetActive(diceCg, false);
            Utils.SetActive(textureBg.gameObject, false);
            Utils.SetActive(spriteBackgroundFrame.gameObject, false);
            Utils.SetActive(objDice, true);
            foreach (EventTickItem tki in tickItems)
            {
                tki.StartMove();
            }
            Invoke("OnStop", 1.5f);

            isStartDice = true;
        }
    }

    public float duration_min_fresh = 1.2f;
    public float duration = 1.5f;
    /// <summary>
    /// Read by EventTickItem: duration_delay is the step interval, duration_minus the step size and
    /// duration_min the floor for the reel speed-up.
    /// </summary>
    public float duration_min = 0.1f;
    public float duration_minus = 0.1f;
    public float duration_delay = 0.1f;
    public float duration_addition = 0.1f;

    protected override void EndViewTips()
    {
        Invoke("OnBack", 1f);
    }
}
