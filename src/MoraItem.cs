/*
 * Runs a three-choice hand game with a ten-second countdown. StartMore starts the countdown and a
 * poll, OnUpdateMoreTime2, that repeats every moreDurationTime. The player picks through OnMore,
 * or when the countdown ends an auto selector cycles over the three slots and picks one.
 * SelectionMore fixes the outcome at random; the poll then calls Mora, which picks the opponent's
 * hand to fit that outcome and schedules the hand tweens to stop and restart. EndMore shows both
 * hands and the result, and OnEndMore either replays after a draw or hands the outcome to
 * ECallBack.
 */
using UnityEngine;
using System;
using ThinkFramework.Core.Global.Event;
using com.think.scene.dungeonMap;

public class MoraItem : MonoBehaviour
{
    public TweenPosition[] pMore;
    public TweenRotation[] rMore;
    public UISprite[] spriteMore;
    public UISprite spriteMoreResult;
    public TweenScale tSMoreResult;
    private Transform tMore_p;
    private Transform tMore_m;

    public UISprite spriteAutoSelection;
    public UILabel labelMoreTime;
    public UISprite spriteTime;
    private int moveCount = 0;
    private int maxMoveCount = 0;
    /// <summary>
    /// Outcome: -1 until chosen, then 0, 1 or 2, where 2 is a draw; this is also the value passed
    /// to ECallBack.
    /// </summary>
    private int sussIndex = -1;
    private int tempMoreIndex = -1;
    private int tempMoreIndex2 = -1;
    private string[] moreName = new string[] { "10644", "10645", "10646" };
    private int moreTime = 10;
    private bool isAutoMore = false;
    private float destly = 0.05f;
    public EventCallBak ECallBack;
    /// <summary>
    /// Counts draws; once this reaches maxSussNum, SelectionMore rerolls to 0 or 1.
    /// </summary>
    private int sussCount = 0;
    private Vector3 vMove = Vector3.zero;
    private int moreCount = 0;

    private byte rewardIndex = 0;//遭遇战选择奖励;
    public bool isResetByDraw = true;
    private int moreKeyIndex = -1;
    private float moreDurationTime = 0.3f;
    public int maxSussNum = 3;

    private float moreWaitTime = 0.1f;
    private float moreDuntion = 0.1f;

    private void Awake()
    {
        tMore_p = spriteMore[0].transform;
        tMore_m = spriteMore[1].transform;
        moreDurationTime = pMore[0].duration;
    }

    void Start()
    {
        Invoke("StartMore", 0.5f);
    }

    /// <summary>
    /// Counts down once a second, e.g. from 10 the first tick shows 9; the tick after 0 starts the
    /// auto selector with 12 to 21 moves.
    /// </summary>
    private void OnUpdateMoreTime()
    {
        if (moreTime > 0)
        {
            moreTime--;
            labelMoreTime.text = Convert.ToString(moreTime);
            Invoke("OnUpdateMoreTime", 1);
        }
        else
        {
            labelMoreTime.text = string.Empty;
            Utils.SetActive(spriteAutoSelection.gameObject, true);
            maxMoveCount = Utils.GetRand(12, 21);
            vMove = spriteAutoSelection.transform.localPosition;
            isAutoMore = true;
            Invoke("OnUpdateMoreSelection", destly);
        }
    }

    /// <summary>
    /// Steps the selector one slot per call, slowing by 0.01 s each time; moveCount 1, 2, 3 put it
    /// at x 0, 151, -151. When the moves run out, the slot last shown is picked: maxMoveCount 14
    /// ends with moveCount 15 and picks slot 3 at x 151.
    /// </summary>
    private void OnUpdateMoreSelection()
    {
        if (moveCount++ < maxMoveCount)
        {
            destly += 0.01f;
            vMove.x = 151 * (moveCount % 3 - 1);
            spriteAutoSelection.transform.localPosition = vMove;
            Invoke("OnUpdateMoreSelection", destly);
        }
        else
        {
            SelectionMore((moveCount - 1) % 3 + 1);
        }
    }

    /// <summary>
    /// Acts only while no outcome exists, so a second pick is ignored. The outcome is 0 or 1, or a
    /// draw when GetRand(0, 100) returns 11. Once draws reach maxSussNum (3 by default) the roll is
    /// redone as 0 or 1, so the third draw is already replaced.
    /// </summary>
    private void SelectionMore(int index)
    {
        if (sussIndex == -1)
        {
            sussIndex = Utils.GetRand(0, 1);
            if (Utils.GetRand(0, 100) == 11)
            {
                sussIndex = 2;
            }

            if (sussIndex == 2)
            {
                sussCount++;
            }
            if (sussCount >= maxSussNum)
            {
                sussIndex = Utils.GetRand(0, 1);
            }

            moreKeyIndex = index;
            // Slots 1, 2, 3 map to x -151, 0, 151.
            vMove.x = 151 * ((moreKeyIndex - 1) % 3 - 1);

            spriteAutoSelection.transform.localPosition = vMove;
            Utils.SetActive(spriteAutoSelection.gameObject, true);
        }
    }



    /// <summary>
    /// Derives the opponent's hand: choice 1 gives 3 for outcome 0 and 2 otherwise, choice 2 gives
    /// 1 or 3, and choice 3 gives 2 or 1; a draw copies the choice.
    /// </summary>
    private void Mora()
    {
        tempMoreIndex = moreKeyIndex;
        switch (tempMoreIndex)
        {
            case 1:
                tempMoreIndex2 = sussIndex == 0 ? 3 : 2;
                break;
            case 2:
                tempMoreIndex2 = sussIndex == 0 ? 1 : 3;
                break;
            case 3:
                tempMoreIndex2 = sussIndex == 0 ? 2 : 1;
                break;
        }

        if (sussIndex == 2)
        {
            tempMoreIndex2 = tempMoreIndex;
        }

        // On an odd poll count the tweens stop now and restart after moreWaitTime. On an even
        // count they stop after moreDurationTime and restart after moreWaitTime plus two
        // durations.
        if (moreCount % 2 == 1)
        {
            ResetMoreStop();
            Invoke("ResetMoreStart", moreWaitTime);
        }
        else
        {
            Invoke("ResetMoreStop", moreDurationTime);
            Invoke("ResetMoreStart", moreWaitTime + moreDurationTime * 2);
        }
    }
    void ResetMoreStop()
    {
        pMore[0].enabled = rMore[0].enabled =
            pMore[1].enabled = rMore[1].enabled = false;
    }
    /// <summary>
    /// Replays the hand tweens briefly at moreDuntion before EndMore settles the result.
    /// </summary>
    void ResetMoreStart()
    {
        pMore[0].enabled = rMore[0].enabled =
            pMore[1].enabled = rMore[1].enabled = true;

        pMore[0].duration = pMore[1].duration = rMore[0].duration = rMore[1].duration = moreDuntion;
        Invoke("EndMore", moreDuntion);
    }

    /// <summary>
    /// Ignored once the auto selector has started; otherwise stops the countdown and the selector
    /// before passing the pick on.
    /// </summary>
    private void OnMore(int keyEvent)
    {
        if (!isAutoMore)
        {
            CancelInvoke("OnUpdateMoreSelection");
            CancelInvoke("OnUpdateMoreTime");
            Utils.SetActive(labelMoreTime.gameObject, false);
            Utils.SetActive(spriteTime.gameObject, false);
            SelectionMore(keyEvent);
        }
    }



    private void EndMore()
    {
        pMore[0].enabled = rMore[0].enabled =
            pMore[1].enabled = rMore[1].enabled = false;
        spriteMore[0].spriteName = moreName[tempMoreIndex - 1];
        spriteMore[1].spriteName = moreName[tempMoreIndex2 - 1];
        // The result sprite is 10647 plus the outcome, e.g. outcome 1 shows 10648.
        spriteMoreResult.spriteName = (10647 + sussIndex) + string.Empty;
        Utils.SetActive(spriteMoreResult.gameObject, true);
        tSMoreResult.Play(true);
        Invoke("OnEndMore", 1.6f);
    }

    void OnEndMore()
    {
        // A draw with isResetByDraw plays the result scale backwards and resets when it finishes;
        // anything else goes to ECallBack.
        if (sussIndex == 2 && isResetByDraw)
        {
            tSMoreResult.eventReceiver = gameObject;
            tSMoreResult.callWhenFinished = "ResetMore";
            tSMoreResult.Play(false);
        }
        else
        {
            if (ECallBack != null)
                ECallBack(sussIndex);
        }
    }
    /// <summary>
    /// Clears the tween callback so later plays don't reset again, restores the hands and the
    /// countdown, and restarts polling; the call to OnUpdateMoreTime here shows 9 straight away.
    /// </summary>
    void ResetMore(TweenScale ts)
    {
        ts.eventReceiver = null;
        ts.callWhenFinished = null;
        pMore[0].enabled = rMore[0].enabled =
           pMore[1].enabled = rMore[1].enabled = true;

        pMore[0].duration = pMore[1].duration = rMore[0].duration = rMore[1].duration = moreDurationTime;

        spriteMore[0].spriteName = moreName[2];
        spriteMore[1].spriteName = moreName[2];

        moreTime = 10;
        labelMoreTime.text = Convert.ToString(moreTime);
        Utils.SetActive(labelMoreTime.gameObject, true);

        isAutoMore = false;
        Utils.SetActive(spriteAutoSelection.gameObject, false);
        destly = 0.05f;
        moveCount = 0;
        sussIndex = -1;
        OnUpdateMoreTime();
        moreCount = 0;
        Invoke("OnUpdateMoreTime2", moreDurationTime);
    }


    public void StartMore()
    {
        Invoke("OnUpdateMoreTime", 1);

        Invoke("OnUpdateMoreTime2", moreDurationTime);
    }

    /// <summary>
    /// moreCount rises on each poll, so its parity when Mora runs sets the tween timing.
    /// </summary>
    void OnUpdateMoreTime2()
    {
        moreCount++;

        if (sussIndex != -1)
        {
            Mora();
        }
        else
        {
            Invoke("OnUpdateMoreTime2", moreDurationTime);
        }
    }
}
