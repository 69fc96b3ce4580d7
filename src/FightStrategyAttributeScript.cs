/*
 * Fills one side's strategy panel. StartFrame sets the icon, type and name. SetStrategyAttribute
 * appends one line per attribute to whatever the attribute label already shows, rather than
 * replacing it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗开始前一方的战车（密技）：图标、克制关系、名称和属性加成。
/// </summary>
public class FightStrategyAttributeScript : MonoBehaviour
{
    public UISprite spriteIcon;
    public UILabel labelType;
    public UILabel labelName;
    public UILabel labelAttribute;

    /// <summary>
    /// 已显示的属性条数
    /// </summary>
    public int value;

    public void SetStrategyAttribute(Dictionary<byte, int> attributes, bool isStrategy)
    {
        string text = labelAttribute.text;
        foreach (KeyValuePair<byte, int> attribute in attributes)
        {
            // Keys past the end of PropertiesNameMapping show as their number. For example,
            // {7:120, 8:-5} on an empty label gives "兵力+120" and then "闪避-5" on the next line. A
            // zero value gets no sign.
            string name = attribute.Key < GameCache.PropertiesNameMapping.Length ? GameCache.PropertiesNameMapping[attribute.Key] : Convert.ToString(attribute.Key);
            if (!string.IsNullOrEmpty(text))
            {
                text += "\n";
            }
            text += name + (attribute.Value > 0 ? "+" : "") + attribute.Value;
            // value counts every line added across all calls and is not reset in this class.
            value++;
        }
        labelAttribute.text = text;
    }

    public void StartFrame(int icon, string type, string name)
    {
        spriteIcon.spriteName = Convert.ToString(icon);
        labelType.text = type;
        labelName.text = name;
    }
}
