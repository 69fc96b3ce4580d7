/*
 * A row in the soul stone exchange shop list. Init registers the data's OperateFunction in
 * SoulStoneItemData.Actions, keyed by this row, and sets DescriptionAction to open the detail
 * view. It then fills in the icon, name, cost label by kind, price, owned count and background
 * color. OnClick and Merge use the registry to show details or send an exchange request.
 */
using UnityEngine;
using com.think.messages;
using com.think.utility;

/// <summary>
/// 魂石合成列表项
/// </summary>
public class SoulStoneMergeItem : MonoBehaviour
{
    public UISprite Icon;
    public UISprite IconBackground;
    /// <summary>
    /// 名称
    /// </summary>
    public UILabel Name;
    /// <summary>
    /// 灵魂还是元宝
    /// </summary>
    public UILabel ConsumeType;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public UILabel HaveNumber;
    /// <summary>
    /// 数量
    /// </summary>
    public UILabel ConsumeSource;

    /// <summary>
    /// Six background colors indexed by a 1-based value, shared with SoulStoneExchangItem.
    /// </summary>
    public static readonly Color32[] Colors = new[]
    {
        new Color32(33, 79, 233,255),
        new Color32(243,43,255,255),
        new Color32(208,91,0,255),
        new Color32(38,201,79,255),
        new Color32(30,190,182,255),
        new Color32(222,225,59,255)
    };

    public void Init(SoulStoneItemData ssid)
    {
        SoulStoneItemData.Actions.Add(this, ssid.OperateFunction);
        ssid.DescriptionAction = Detail;
        Icon.spriteName = ssid.Icon.ToString();
        Name.text = ssid.Name;
        SetConsumeType(ssid.Kind);
        ConsumeSource.text = ssid.Price.ToString();
        HaveNumber.text = ssid.Item_bag_num.ToString();
        // Color must be 1 to 6, e.g. 1 gives the first entry, and any other value throws.
        IconBackground.color = Colors[ssid.Color - 1];
    }

    private void SetConsumeType(int type)
    {
        // Kind 1 to 3 each pick a cost label, and any other kind leaves the label empty.
        string consume = type == 1 ? "消耗将魂:" : type == 2 ? "消耗元宝:" : type == 3 ? "消耗锦册:" : string.Empty;
        ConsumeType.text = consume;
    }

    private void Detail(SoulStoneItemData detail)
    {
        SoulStoneDetailView view = SceneManager.Instance.loadScene<SoulStoneDetailView>(SceneType.SoulStoneDetail);
        if (view)
        {
            view.Show(SoulStoneItemOperate.Detail,detail);
        }
    }

    private void OnClick()
    {
        // Requires Init to have registered this row in Actions, or the lookup throws.
        SoulStoneItemData.Actions[this](SoulStoneItemOperate.Detail);
    }

    private void Merge()
    {
        SoulStoneItemData.Actions[this](SoulStoneItemOperate.Exchange);
    }
}
