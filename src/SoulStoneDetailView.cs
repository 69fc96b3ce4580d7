/*
 * A soul stone detail popup. Show fills in the icon, name, required level, attribute and wrapped
 * description, and sets up the two buttons for the given operation. Each button's functionName
 * matches one of the private handlers below. Demount and Eqiup run the callback passed to Show,
 * while GetItem and Merge send server requests, and all four then close the view with OnBack.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 魂石详情与操作界面
/// </summary>
public class SoulStoneDetailView:SceneViewer
{
    public UISprite Icon;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel Name;
    /// <summary>
    /// 需要魂石等级
    /// </summary>
    public UILabel NeedLevel;
    /// <summary>
    /// 属性--多种
    /// </summary>
    public UILabel Attribute;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel Describe;

    public GameObject Buttons;
    /// <summary>
    /// 可一可多
    /// </summary>
    public UIButtonEventScript Button1;
    /// <summary>
    /// 可一可多
    /// </summary>
    public UIButtonEventScript Button2;

    public UILabel Button1Label;
    public UILabel Button2Label;

    private UnityAction _operateAction;
    private readonly StringBuilder _stringBuilder = new StringBuilder();

    /// <summary>
    /// An equipped stone offers unequip and get, an unequipped stone offers merge and equip, and
    /// Detail hides the buttons. Any other value leaves the buttons visible with their previous
    /// labels.
    /// </summary>
    public void Show(SoulStoneItemOperate type,SoulStoneItemDetailData soulStone,UnityAction operate=null)
    {
        Buttons.SetActive(true);
        switch (type)
        {
            case SoulStoneItemOperate.Equip:
                {
                    Button1Label.text = "卸下";
                    Button1.functionName = "Demount";
                    _operateAction = operate;

                    Button2Label.text = "获得";
                    Button2.functionName = "GetItem";
                }break;
            case SoulStoneItemOperate.UnEquip:
                {
                    Button1Label.text = "合成";
                    Button1.functionName = "Merge";
                    _operateAction = operate;

                    Button2Label.text = "装备";
                    // The string must match the method name Eqiup exactly, including its spelling.
                    Button2.functionName = "Eqiup";
                }break;
            case SoulStoneItemOperate.Detail:Buttons.SetActive(false); break;
        }
        Icon.spriteName = soulStone.Icon_id.ToString();
        Name.text = soulStone.Stone_name;
        NeedLevel.text = "装备等级:" +soulStone.NeedLevel;
        Attribute.text = KindAttribute(soulStone);
        Describe.text = CalculateLine(soulStone.Description);
    }

    /// <summary>
    /// Shop items pack the attribute and the description into one string split by '|', e.g. "A|B"
    /// gives Attribute "A" and Describe "B". Split always returns at least one element.
    /// </summary>
    public void Show(SoulStoneItemOperate type, SoulStoneItemData soulStone)
    {
        Buttons.SetActive(false);
        Icon.spriteName = soulStone.Icon.ToString();
        Name.text = soulStone.Name;
        NeedLevel.text ="装备等级:" + soulStone.Need_level;
        string[] attribute = soulStone.Description.Split('|');
        if (attribute.Length>0)
        {
            Attribute.text = attribute[0];
        }
        if (attribute.Length>1)
        {
            Describe.text = CalculateLine(attribute[1]);
        }
        else
        {
            Describe.text = string.Empty;
        }
    }

    /// <summary>
    /// Kind 1 to 6 selects one stat with its label, and any other kind gives an empty string.
    /// </summary>
    private string KindAttribute(SoulStoneItemDetailData soulStone)
    {
        switch (soulStone.Kind)
        {
            case 1:return "普攻:"+soulStone.PhysicsAttack;
            case 2:return "策攻:"+soulStone.MagicAttack;
            case 3:return "战攻:"+soulStone.SkillAttack;
            case 4:return "普防:"+soulStone.PhysicsDefense;
            case 5:return "策防:"+soulStone.MagicDefense;
            case 6:return "战防:"+soulStone.SkillDefense;
            default:return string.Empty;
        }
    }

    /// <summary>
    /// Inserts a line break after every 14 characters. A 30-character string gives 14, a break, 14,
    /// a break, then 2. A 28-character string gives two chunks with a single break. The shared
    /// builder is emptied first.
    /// </summary>
    private string CalculateLine(string str)
    {
        _stringBuilder.Remove(0, _stringBuilder.Length);
        int i = 0;
        int length = str.Length;
        while (length>14)
        {
            _stringBuilder.Append(str.Substring(i, 14)).AppendLine();
            i += 14;
            length -= 14;
        }
        if (length>0)
        {
            _stringBuilder.Append(str.Substring(i));
        }
        return _stringBuilder.ToString();
    }

    private void GetItem()
    {
        RequestFactory.SendSoulStoneSystemRequest(1, 1, 0, 0, 0, 0);
        OnBack();
    }

    private void Demount()
    {
        // Runs the operate callback stored by the last Show call.
        _operateAction();
        OnBack();
    }
    private void Eqiup()
    {
        _operateAction();
        OnBack();
    }

    private void Merge()
    {
        RequestFactory.SendSoulStoneSystemRequest(3, 1, 0, 0, 0, 0);
        OnBack();
    }
}
