/*
 * Fills a general's detail panel from a GeneralResponse: four first-level stats with a name and
 * level line, star, category and tactics texts, three intro texts, and an attack-type sprite.
 * UpdateAll also stores the general id and ownership flag, which the Id and HasOwnership
 * properties expose, and relabels a scene button found by name.
 */
using UnityEngine;

public class GeneralsAttributeScript : MonoBehaviour
{
    //需要更新属性的label
    public UILabel[] generalsAttributeL1;
    public UILabel[] generalsAttributeL2;
    public UILabel[] generalsExplain;
    public UISprite[] spriteZhanFa;
    //更新数据
    private bool hasOwnership;
    private UILabel opertionName;
    private int generalId;

    public bool HasOwnership
    {
        get
        {
            return hasOwnership;
        }
        set
        {
            hasOwnership = value;
        }
    }
    public int Id
    {
        get
        {
            return generalId;
        }
        set
        {
            generalId = value;
        }
    }
    /// <summary>
    /// generalsAttributeL1 needs at least 5 labels, the other two label arrays 3 each, and
    /// spriteZhanFa 2 sprites. Only spriteZhanFa[1] is changed.
    /// </summary>
    public void UpdateAll(byte idx, com.think.messages.GeneralResponse gp, bool _hasOwnership)
    {
        hasOwnership = _hasOwnership;
        generalId = gp.General_id;
        #region 1 级属性
        generalsAttributeL1[0].text = "兵力:" + gp.AdvProp.MaxHp;
        generalsAttributeL1[1].text = "武力:" + gp.BaseProp.Power;
        generalsAttributeL1[2].text = "绝技:" + gp.BaseProp.Skill;
        generalsAttributeL1[3].text = "智谋:" + gp.BaseProp.Magic;
        // Name and level share one label, e.g. Level 10 gives "<name> Lv:10".
        generalsAttributeL1[4].text = gp.Name + " Lv:" + gp.Level;
        #endregion
        #region 2 级属性
        generalsAttributeL2[0].text = gp.Star_lvl + "";
        generalsAttributeL2[1].text = gp.Category;
        generalsAttributeL2[2].text = gp.TacticsName;
        #endregion
        #region 说明
        generalsExplain[0].text = gp.Category_intro;
        generalsExplain[1].text = gp.Tactics_intro;
        generalsExplain[2].text = gp.General_intro;
        #endregion
        // GameObject.Find searches active objects by exact name on every call. If the button is
        // absent, its label is left unchanged.
        GameObject btn = GameObject.Find("Button - Generals - Operation");

        if (btn != null)
        {
            UILabel uiLabel = btn.gameObject.GetComponentInChildren<UILabel>();
            // Ownership shows 招募; otherwise the label reads 下野.
            uiLabel.text = hasOwnership ? "招募" : "下野";
        }
        #region 兵种图片

        // Attack_type 0 hides the sprite, and 1 and 6 share one sprite. A value above 6, e.g. 7,
        // shows the sprite but keeps its previous name.
        Utils.SetActive(spriteZhanFa[1].gameObject, gp.Attack_type != 0);
        switch (gp.Attack_type)
        {
            case 1:
            case 6:
                spriteZhanFa[1].spriteName = "window2_bg20_02";
                break;
            case 2:
                spriteZhanFa[1].spriteName = "window2_bg20_04";
                break;
            case 3:
                spriteZhanFa[1].spriteName = "window2_bg20_05";
                break;
            case 4:
                spriteZhanFa[1].spriteName = "window2_bg20_03";
                break;
            case 5:
                spriteZhanFa[1].spriteName = "window2_bg20_06";
                break;
        }
        #endregion
    }
}
