/*
 * Switches one equipment tab button between selected and unselected looks by toggling its
 * highlight and background sprites and changing the label's color and scale.
 */
using UnityEngine;

public class EEquipBtnItem : MonoBehaviour
{
    public UILabel mLblName;
    public GameObject mSprSelect;
    public GameObject mSprBg;

    private bool select;
    public bool Selected
    {
        get
        {
            return select;
        }
        set
        {
            // Every assignment reapplies the look, even when the value is unchanged. The select
            // sprite's scale is reset only in the unselected branch.
            select = value;
            if(select)
            {
                mLblName.transform.localScale = new Vector3(35f, 35f, 1f);
                mLblName.color = MyTool.GetColor(255f, 234f, 0f, 255f);
                mSprSelect.SetActive(true);
                mSprBg.SetActive(false);
            }
            else
            {
                mLblName.color = MyTool.GetColor(255f, 217f, 189f, 255f);
                mLblName.transform.localScale = new Vector3(30f,30f, 1f);
                mSprSelect.transform.localScale = new Vector3(175f, 90f, 1f);
                mSprSelect.SetActive(false);
                mSprBg.SetActive(true);
            }
        }
    }
}
