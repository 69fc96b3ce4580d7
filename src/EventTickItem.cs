/*
 * Animates one reel of the dice roll. Awake fills a vertical strip with one sprite per dice icon.
 * _StartMove scrolls that strip, and a clone one strip-height above it, with looping tweens so the
 * column wraps; faster then shortens the loop in steps set by the parent FightEventViewScript.
 * StopMove picks ItemIndex and starts faster2, which slows the spin and swaps the loops for
 * one-shot tweens that settle on ItemIndex. The landing tween calls _StopMove, which brightens the
 * reel, plays the shine and reports to the parent through EndMove; tp1, tp2 and duration are
 * shared across these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using ThinkSSS.RequestApi.clicent;
using com.think.scene.dungeonMap;

public class EventTickItem : MonoBehaviour
{
    public GameObject tickItems;
    public FightEventViewScript MParnt;

    /// <summary>
    /// Chosen in StopMove; faster2 reads it for the landing positions, and the parent compares and
    /// sends the three results.
    /// </summary>
    public byte ItemIndex { get; set; }

    private TweenPosition tp1;
    private TweenPosition tp2;
    public List<UISprite> sprite_items;
    private int resourseNum = 0;
    public TweenAlpha tAlpha;

    private float duration = 1.5f;
    /// <summary>
    /// Vertical spacing between icons in local units; icon positions and the scroll distance are
    /// multiples of it.
    /// </summary>
    private int vH = 105;

    void Awake()
    {
        string[] spriteNames = EventManager.instance.GetDiceIcon;
        resourseNum = spriteNames.Length;

        if (spriteNames != null)
        {
            // Clones the first sprite until there is one per icon; a negative difference adds
            // nothing. Each clone goes below the last, e.g. with two sprites the third sits at y
            // -210.
            int num = spriteNames.Length - sprite_items.Count;
            for (int i = 0; i < num; i++)
            {
                UISprite newSptiem = (GameObject.Instantiate(sprite_items[0].gameObject) as GameObject).GetComponent<UISprite>();
                newSptiem.transform.parent = sprite_items[0].transform.parent;
                newSptiem.transform.localPosition = new Vector3(0, -sprite_items.Count * vH,-0.03f);
                sprite_items.Add(newSptiem);
                newSptiem.name = "sprite - item - " + sprite_items.Count;
            }

            // Names are copied pairwise, up to the shorter of the two lists.
            for (int i = 0, j = 0, count = sprite_items.Count, jcount = spriteNames.Length; i < count && j < jcount; i++, j++)
            {
                sprite_items[i].spriteName = spriteNames[i];
            }
        }
    }

    /// <summary>
    /// Waits GetRand(10, 50) hundredths of a second, e.g. 30 gives 0.3 s, so each reel starts at
    /// its own moment.
    /// </summary>
    public void StartMove()
    {
        Invoke("_StartMove", Utils.GetRand(10, 50) / 100f);
    }
    public void StopMove()
    {

        Invoke("faster2", MParnt.duration_delay);
        // Picked here, before faster2 runs, because faster2 reads it for the landing targets.
        ItemIndex = (byte)Utils.GetRand(0, resourseNum - 1);
    }

    /// <summary>
    /// Dims the reel. With 6 icons (vY 630), the strip moves from its place down 630 while the
    /// clone moves from 630 above down to that place, so the two loops together show an endless
    /// column.
    /// </summary>
    public void _StartMove()
    {
        setActive(false);
        duration = 1.5f;
        GameObject newObj = Utils.getInst(tickItems.transform.parent.gameObject, tickItems);
        newObj.name = tickItems.name + " - clone";
        int vY = resourseNum * vH;
        Vector3 from = tickItems.transform.localPosition;
        Vector3 to = tickItems.transform.localPosition;
        to.y -= vY;
        tp1 = AddTweenPosition(tickItems, from, to, UITweener.Style.Loop, null, string.Empty);

        from.y += vY;
        to = from;
        to.y -= vY;
        tp2 = AddTweenPosition(newObj, from, to, UITweener.Style.Loop, null, string.Empty);

        // First speed-up step; faster keeps rescheduling itself.
        Invoke("faster", MParnt.duration_delay);
    }

    /// <summary>
    /// Reached from tp1's landing tween, which is the only tween given this object as its receiver.
    /// </summary>
    public void _StopMove()
    {
        if (tp1 != null && tp2 != null)
        {
            setActive(true);
            StartRewardLight();
            MParnt.EndMove();
        }
        // Drops any pending speed steps so they no longer change the tweens.
        CancelInvoke("faster");
        CancelInvoke("faster2");
    }

    /// <summary>
    /// True restores full alpha on every sprite under the strip; false halves it.
    /// </summary>
    void setActive(bool isActive)
    {
        float via = isActive ? 1f : 0.5f;
        UISprite[] sts = tickItems.GetComponentsInChildren<UISprite>();
        foreach (UISprite aSttic in sts)
        {
            aSttic.alpha = via;
        }
    }

    /// <summary>
    /// Adds a new TweenPosition on each call and plays it with the current duration field, so
    /// duration must be set first.
    /// </summary>
    TweenPosition AddTweenPosition(GameObject o, Vector3 from, Vector3 to, UITweener.Style style, GameObject eventReceiver, string callWhenFinished)
    {
        TweenPosition tp = o.AddComponent<TweenPosition>();
        tp.from = from;
        tp.to = to;
        tp.eventReceiver = eventReceiver;
        tp.callWhenFinished = callWhenFinished;
        tp.style = style;
        tp.duration = duration;
        tp.Play(true);
        return tp;
    }

    /// <summary>
    /// Lengthens the loop by 0.01 s every 0.02 s until it reaches 0.5 s, then destroys the loop
    /// tweens and starts the one-shot landing.
    /// </summary>
    void faster2()
    {
        duration += 0.01f;
        tp1.duration = duration;
        tp2.duration = duration;
        if (duration < 0.5f)
        {
            Invoke("faster2", 0.02f);
        }
        else
        {
            GameObject e1 = tp1.gameObject;
            GameObject e2 = tp2.gameObject;

            tp1.enabled = false;
            DestroyImmediate(tp1);
            tp2.enabled = false;
            DestroyImmediate(tp2);

            Vector3 to = Vector3.zero;
            // Raises the strip by ItemIndex icon heights, e.g. index 2 gives y 210, matching the
            // -vH spacing Awake gives the icons.
            to.y = ItemIndex * vH;
            tp1 = AddTweenPosition(e1, e1.transform.localPosition, to, UITweener.Style.Once, gameObject, "_StopMove");

            to = Vector3.zero;
            // The clone ends one strip height below, e.g. index 2 of 6 gives -420; for index 0 it
            // goes one strip height above instead (630).
            to.y = vH * (ItemIndex - resourseNum);
            if (ItemIndex == 0)
            {
                to.y = resourseNum * vH;
            }
            tp2 = AddTweenPosition(e2, e2.transform.localPosition, to, UITweener.Style.Once, null, string.Empty);
        }
    }

    /// <summary>
    /// Cuts duration by duration_minus every duration_delay until it is no longer above
    /// duration_min, then pins it there; with the defaults, 1.5 s falls to 0.1 s in about fourteen
    /// steps.
    /// </summary>
    void faster()
    {
        if (duration > MParnt.duration_min)
        {
            duration -= MParnt.duration_minus;
            tp1.duration = duration;
            tp2.duration = duration;

            Invoke("faster", MParnt.duration_delay);

        }
        else
        {
            duration = MParnt.duration_min;
            tp1.duration = duration;
            tp2.duration = duration;
        }
    }


    /// <summary>
    /// Shows the shine object and hides it again through EndShine when its tween finishes.
    /// </summary>
    void StartRewardLight()
    {
        Utils.SetActive(tAlpha.gameObject, true);
        tAlpha.eventReceiver = gameObject;
        tAlpha.callWhenFinished = "EndShine";
        tAlpha.Play(true);
    }

    void EndShine()
    {
        Utils.SetActive(tAlpha.gameObject, false);
    }
}
