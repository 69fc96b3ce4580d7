/*
 * Renders one reward entry from a ResourceResponse, using the resource type as an index into
 * parallel 20-entry tables of default icons and names. Types 18 and 20 show a texture loaded by
 * icon number. Every other type shows an atlas sprite with a "name  +num" label and hides the
 * texture holder.
 */
using com.think.messages;
using com.think.scene.generalStar;
using System;
using UnityEngine;

public class ExclusiveLevelRewardItem : MonoBehaviour
{
    public UIAtlas[] m_Atlas;

    public UILabel lblreward;

    public UISprite sprIcon;

    public UITexture TexIcon;

    public UITexture TexFrag;

    /// <summary>
    /// Indexed by Type from 0 to 19. An empty entry means there is no default sprite, and the
    /// setter then picks m_Atlas[0].
    /// </summary>
    private String[] objIcon = new string[]{ string.Empty, "10084", "10083", "10080", "10211", "10081", string.Empty,
			"10077", "10082", string.Empty, "10115", "10116", "10080", "10078", string.Empty, string.Empty, string.Empty, "20854", string.Empty, "10076" };

    private String[] objName = new string[] { "物品", "铜钱", "金币", "军功", "玉石", "军令", "知识点", "粮食", "龙魂",
			"秘籍残页", "君主经验", "将魂", "功勋", "兵力", "积分", "星星", "兵法", "贡献值", "碎片", "银锭"};

    private int[] objIconFather = new int[] { 0, 1, 1, 1, 1, 1, 0, 1, 1, 0, 1, 1, 1, 1, 0, 0, 0, 1, 0, 1 };

    public ResourceResponse Response
    {
        set
        {
            ResourceResponse comRes = value;
            // A null response leaves the item unchanged.
            if (comRes != null)
            {
                if (comRes.Type == 15)
                {
                    String[] starIcons = GeneralStarManager.instance.StarIcons();
                    String[] starIcons2 = GeneralStarManager.instance.StarIcons2();
                    int index = comRes.Icon - 1;

                    // Type 15 always uses m_Atlas[0]. An Icon above zero becomes the sprite name;
                    // otherwise the table default is used.
                    SetReward(m_Atlas[0], sprIcon, comRes.Icon > 0 ? comRes.Icon.ToString() : objIcon[comRes.Type], lblreward
                        , !string.IsNullOrEmpty(comRes.Resource) ? comRes.Resource : objName[comRes.Type], comRes.Num.ToString());
                    TexIcon.transform.parent.gameObject.SetActive(false);
                }
                else if (comRes.Type == 18 ||( comRes.Type== 20)) //将魂 兵魂
                {
                    Material m = null;
                    // The material path is "Ui/" plus the icon number, so Icon 123 loads "Ui/123".
                    // The sprite is hidden because the texture carries the image.
                    m = Utils.GetMaterial("Ui/" + comRes.Icon);
                    TexIcon.material = m;
                    sprIcon.gameObject.SetActive(false);
                    lblreward.text = string.Format("{0}  +{1}", comRes.Resource, comRes.Num);

                    if (comRes.Type == 20) //兵魂没有背景
                    {
                        TexFrag.material = null;
                    }
                    
                }
                else
                {
                    // Example: Type 1 with Icon 0 and an empty Resource has a non-empty default
                    // icon, so it uses m_Atlas[1], sprite objIcon[1] and name objName[1]. Type
                    // must stay within 0–19 on this path.
                    SetReward(string.IsNullOrEmpty(objIcon[comRes.Type]) ? m_Atlas[0] : m_Atlas[1], sprIcon, comRes.Icon > 0 ? comRes.Icon.ToString() : objIcon[comRes.Type], lblreward
                        , !string.IsNullOrEmpty(comRes.Resource) ? comRes.Resource : objName[comRes.Type], comRes.Num.ToString());
                    TexIcon.transform.parent.gameObject.SetActive(false);
                }

            }
        }
    }

    private void SetReward(UIAtlas atlas, UISprite sprite, string icon, UILabel label, string name, string num)
    {
        sprite.atlas = atlas;
        sprite.spriteName = icon;
        label.text = string.Format("{0}  +{1}", name, num);
    }
}
