/*
 * Equipped soul-stone slot on the general screen: it shows one stone's attribute name and value,
 * and its Index is the slot position SoulStoneItem sends with equip and unequip actions.
 */
using System;
using UnityEngine;
using com.think.messages;

/// <summary>
/// 武将界面已装备魂石格子。
/// </summary>
public class SoulStoneEquipItem : MonoBehaviour
{
    /// <summary>
    /// 位置。
    /// </summary>
    public Int32 Index;

    /// <summary>
    /// 魂石数值。
    /// </summary>
    public UILabel Value;

    /// <summary>
    /// 魂石数值名称。
    /// </summary>
    public UILabel ValueName;

    /// <summary>
    /// 初始化魂石数据。
    /// </summary>
    /// <param name="soul">魂石数据。</param>
    public void Init(LivingStoneDetailResponse soul)
    {
        // KindAttribute yields "name:value"; kind 4 with PhysicsDefense 120 gives ValueName 普防 and
        // Value 120. An empty result leaves both labels unchanged, and text after a second ':' is
        // dropped.
        string attributeKind = KindAttribute(soul);
        if (!String.IsNullOrEmpty(attributeKind))
        {
            string[] attributes = attributeKind.Split(new char[] { ':' });
            if (attributes.Length >= 1)
            {
                ValueName.text = attributes[0];
            }

            if (attributes.Length >= 2)
            {
                Value.text = attributes[1];
            }
        }
    }

    /// <summary>
    /// 清理数据。
    /// </summary>
    public void Clear()
    {
        Value.text = String.Empty;
        ValueName.text = String.Empty;
    }

    /// <summary>
    /// 魂石属性种类。
    /// </summary>
    /// <param name="soulStone">魂石数据。</param>
    /// <returns>魂石属性描述。</returns>
    private string KindAttribute(LivingStoneDetailResponse soulStone)
    {
        // Kinds 1-6 map to one stat each, three attacks then three defences; any other kind
        // returns an empty string.
        switch (soulStone.Kind)
        {
            case 1:
                return "普攻:" + soulStone.PhysicsAttack;
            case 2:
                return "策攻:" + soulStone.MagicAttack;
            case 3:
                return "战攻:" + soulStone.SkillAttack;
            case 4:
                return "普防:" + soulStone.PhysicsDefense;
            case 5:
                return "策防:" + soulStone.MagicDefense;
            case 6:
                return "战防:" + soulStone.SkillDefense;
            default:
                return String.Empty;
        }
    }
}
