/*
 * Acts as one tab in a radio group. Clicking an enabled tab first runs its notify callback, then
 * checks it. Checking unchecks the other tabs that share its radioButtonRoot, restyles the label
 * and background, and sends EventFunctionName with Index to EventReceiver.
 */
using UnityEngine;
using System;

public class NavipaneItem : MonoBehaviour
{
    public UILabel labelName;
    public UISprite spriteBackground;
    public Transform radioButtonRoot;

    private int[] spriteIds = new int[] { 10098, 10099 };
    private bool mChecked;

    public bool isChecked
    {
        get
        {
            return mChecked;
        }
        set
        {
            check(value, true);
        }
    }

    public GameObject EventReceiver { get; set; }
    public string EventFunctionName { get; set; }

    public int Index { get; set; }

    public string Name
    {
        get
        {
            return labelName.text;
        }
        set
        {
            labelName.text = value;
        }
    }

    FunctionNotify funcNotify;
    public FunctionNotify Notify
    {
        set
        {
            funcNotify = value;
        }
    }

    void OnClick()
    {
        if (enabled)
        {
            if (funcNotify != null)
            {
                funcNotify.CallbackNotify();
            }
            isChecked = true;
        }
    }

    public void check(bool state, bool sendMsg)
    {
        // Re-checking a checked tab does nothing and sends nothing; unchecking always restyles.
        if (state == true && mChecked == state)
        {
            return;
        }
        if (state && radioButtonRoot != null)
        {
            NavipaneItem[] items = radioButtonRoot.GetComponentsInChildren<NavipaneItem>();
            for (int i = 0, count = items.Length; i < count; i++)
            {
                NavipaneItem button = items[i];
                if (button != this && button.radioButtonRoot == radioButtonRoot)
                {
                    // Siblings are unchecked without a message, so only the newly checked tab
                    // reports.
                    button.check(false, false);
                }
            }
        }
        mChecked = state;
        if (state)
        {
            labelName.transform.localScale = new Vector3(32, 32, 1);
            labelName.color = Color.yellow;
            labelName.transform.localPosition = new Vector3(0, 35.53177f, -0.5f);
        }
        else
        {
            labelName.transform.localScale = new Vector3(28, 28, 1);
            labelName.color = Color.white;
            labelName.transform.localPosition = new Vector3(0, 25.53177f, -0.5f);
        }
        // The background sprite is 10099 when checked and 10098 when not.
        spriteBackground.spriteName = Convert.ToString(spriteIds[state ? 1 : 0]);
        if (state && sendMsg && EventReceiver != null)
        {
            EventReceiver.SendMessage(EventFunctionName, Index, SendMessageOptions.DontRequireReceiver);
        }
    }
}
