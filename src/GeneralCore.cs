/*
 * Shows one general's name, level, icon, specialty and position flag on optional NGUI widgets,
 * filled from a GeneralResponse. Assigning Response either redraws at once through Init or plays a
 * flip: UpdateGeneral runs the icon rotation tween forward, and its finish callback OnRotation
 * redraws and plays the tween back. When IsBag is set, Init then overwrites the icon, flag, name
 * and level with fixed empty-slot values.
 */
using System;
using com.think.messages;
using UnityEngine;

#pragma warning disable 108

public class GeneralCore : MonoBehaviour
{
    public UILabel labelName;
    public UILabel labelLv;
    public UISprite spriteFlag;
    public UISprite spriteIcon;
    public UILabel labelSpecialty;
    public TweenRotation tweenGeneralIcon;
	
	public bool IsUpdateName = true;

    /// <summary>
    /// Becomes true once Init has run with a non-null response; until then the Response setter
    /// never animates.
    /// </summary>
    private bool isInit;
    private GeneralResponse response;
	
	public bool IsFlopCard = true ;

    public bool IsBag { get; set; }

    public GeneralResponse Response
    {
        get { return response; }
        set
        {
            // The flip plays only for a later assignment of a different general with IsFlopCard
            // on. For example, the first assignment redraws at once, and going from id 3 to id 3
            // also redraws at once, but going from id 3 to id 7 animates.
            if (!isInit || (response != null && response.General_id == value.General_id) || !IsFlopCard)
            {
                response = value;
                Init();
            }
            else
            {
                // The new response is stored before the tween starts, so the Init run from
                // OnRotation at the turn draws the new general.
                response = value;
                UpdateGeneral();
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    protected virtual void Init()
    {
        if (response != null)
        {
            if (labelName)
            {
                labelName.text = Response.Name;
				labelName.color =  Color_.GetTraitColor(response.General_type);
            }
			
			if(labelLv)
			{
				// setLabelValue keeps any leading bracketed prefix already on the label, so the
				// level text keeps its existing style.
				setLabelValue(labelLv , response.Level + "级");
			}
			
			if(spriteIcon)
			{
				Utils.ChangeGeneralSpriteIcon(spriteIcon , Convert.ToString(response.Icon));
			}
			
			if(labelSpecialty)
			{
				labelSpecialty.text = response.Specialty;
			}
            if (spriteFlag)
            {
				// Cell values 0 to 8 show the flag; for example, 4 shows it, while -1 or 9 hide
				// it.
				Utils.SetActive(spriteFlag.gameObject , (response.Cell >= 0 && response.Cell < 9));
            }
           
            isInit = true;
        }

        // Runs even when response is null and after the normal fill, so these fixed values win
        // over the response data.
        if (IsBag)
        {
            if (spriteIcon)
            {
				Utils.ChangeGeneralSpriteIcon(spriteIcon , "11601");
            }

			if(spriteFlag)
			{
				Utils.SetActive(spriteFlag.gameObject , false);
			}
			
			if(labelName)
			{
				Utils.SetActive(labelName.gameObject, true);
				labelName.text = "未穿戴";
			}
			if(labelLv)
			{
				Utils.SetActive(labelLv.gameObject,false);
			}
            gameObject.name = "GeneralListItem-zzz";
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void UpdateGeneral()
    {
        tweenGeneralIcon.eventReceiver = gameObject;
        tweenGeneralIcon.callWhenFinished = "OnRotation";
        tweenGeneralIcon.delay = 0;
        tweenGeneralIcon.Play(true);
    }

    /// <summary>
    /// 旋转
    /// </summary>
    private void OnRotation(TweenRotation tr)
    {
        Init();
        // Clearing the receiver and callback stops the reverse play from calling OnRotation again
        // when it finishes.
        tr.Play(false);
        tr.eventReceiver = null;
        tr.callWhenFinished = null;
    }

    /// <summary>
    /// 标签值
    /// </summary>
    protected void setLabelValue(UILabel label, string text)
    {
        // For example, an existing "[ff0000]5级" with text "6级" finds ']' at 7 and gives
        // "[ff0000]6级"; empty text, or text with no ']', is replaced whole.
        var ost = label.text;
        if (string.IsNullOrEmpty(ost))
        {
            label.text = text;
            return;
        }
        var index = ost.IndexOf("]");
        if (index == -1)
            label.text = text;
        else
        {
            label.text = ost.Substring(0, index + 1) + text;
        }
    }
}
