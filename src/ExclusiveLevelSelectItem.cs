/*
 * One monster choice. SendToFightRequest records its 1-based id on ExclusiveLevelSelect, sends
 * doors request 1, disables every choice and stops the marquee on this item.
 */
using UnityEngine;

public class ExclusiveLevelSelectItem : MonoBehaviour 
{
    public int mSelectId;

    public UISprite mSprResult;
    void SendToFightRequest()
    {
        ExclusiveLevelSelect.Instance.CurrentSelectId = mSelectId;
        RequestFactory.SendDoorsRequest(1);
        ExclusiveLevelSelect.Instance.SetAllItemDisable();
        ExclusiveLevelSelect.Instance.CanelMarqueeFx(mSelectId - 1);
        Invoke("ResetBtnAble", 10f);
    }

    public void SetResult(int id)
    {
        mSprResult.gameObject.SetActive(true);
        mSprResult.spriteName = id == 1 ? "21065" : "21066";
    }

    void ResetBtnAble()
    {
        // Only this item's collider comes back after 10 seconds; the others stay disabled.
        gameObject.collider.enabled = true;
    }
}
