/*
 * One die. The view sets its index and parent, and Update asks the parent TouZiViewScript for the
 * rolled value when the roll animation has finished (IsSpriteAnimation and EndMove both true) or a
 * reroll has just ended.
 */
using UnityEngine;

/// <summary>
/// 一颗骰子：摇动，停下时向界面取点数。
/// </summary>
public class TouZiItwmScript : MonoBehaviour
{
    public UISprite spriteTouZi;

    /// <summary>
    /// 第几颗骰子。
    /// </summary>
    public byte TIndex { get; set; }

    public TouZiViewScript mParnt { get; set; }

    /// <summary>
    /// 点数（0-5）。
    /// </summary>
    public int roll;

    /// <summary>
    /// 摇骰子：停下（EndMove）时取点数。
    /// </summary>
    public bool IsSpriteAnimation { get; set; }

    /// <summary>
    /// 是否停下。
    /// </summary>
    public bool EndMove { get; set; }

    /// <summary>
    /// 改投中：结束（设为false）时取点数。
    /// </summary>
    public bool IsUpdate
    {
        get { return isUpdate; }
        set
        {
            // Only a change from true to false sets isUpdateEnd, so setting false while already
            // false requests no value.
            if (isUpdate && !value)
            {
                isUpdateEnd = true;
            }
            isUpdate = value;
        }
    }

    public string TouZiSpriteName
    {
        set { spriteTouZi.spriteName = value; }
    }

    private bool isUpdate;
    private bool isUpdateEnd;

    public void StartTouZiMove()
    {
        Utils.SetActive(gameObject, true);
    }

    void Update()
    {
        if (IsSpriteAnimation && EndMove)
        {
            // Clearing the flag before the call limits the request to one per roll, even though
            // EndMove stays true.
            IsSpriteAnimation = false;
            mParnt.GetTouZiValue(this);
        }
        if (isUpdateEnd)
        {
            // The flag is cleared before the call, so the value is requested once per ended
            // reroll.
            isUpdateEnd = false;
            mParnt.GetTouZiValue(this);
        }
    }
}
