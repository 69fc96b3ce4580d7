/*
 * A row in the soul stone merge list. Init registers the data's OperateFunction in the static
 * SoulStoneItemDetailData.Action, keyed by this row, and points the data's Detail callback at a
 * method that opens the detail view. ItemClick and Merge look up that entry to show details or
 * send a merge request. The row shows the attribute for the stone's kind, the materials owned
 * against those needed, and the copper cost.
 */
using com.think.messages;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 魂石兑换列表项
/// </summary>
public class SoulStoneExchangItem : MonoBehaviour
{
    public UISprite Icon;
    public UISprite Background;
    public UILabel Name;
    public UILabel Attribute;
    public UILabel HaveNumber;
    public UILabel Consume;
    public UILabel Previous;

    public void Init(SoulStoneItemDetailData soulStone)
    {
        // Dictionary.Add throws if this row is already registered, so Init runs once per row
        // unless Action has been cleared.
        SoulStoneItemDetailData.Action.Add(this,soulStone.OperateFunction);
        soulStone.Detail = Deatil;
        Icon.spriteName = soulStone.Icon_id.ToString();
        Name.text = soulStone.Stone_name;
        Attribute.text = soulStone.Kind == 1 ? "普攻+" + soulStone.PhysicsAttack : soulStone.Kind == 2 ? "策攻+" + soulStone.MagicAttack :
            soulStone.Kind == 3 ? "战攻+" + soulStone.SkillAttack : soulStone.Kind == 4 ? "普防+" + soulStone.PhysicsDefense :
            soulStone.Kind == 5 ? "策防+" + soulStone.MagicDefense : soulStone.Kind == 6 ? "战防+" + soulStone.SkillDefense : string.Empty;
        // Shows the previous level, e.g. Level 3 gives a label for level 2 stones.
        Previous.text = (soulStone.Level - 1) + "级魂石拥有数量";
        Consume.text = "(" + soulStone.ConsumeNum + "铜钱)";
        string textColor = string.Empty;
        // Owning fewer materials than needed turns the owned number red.
        if (soulStone.MaterialBagNum<soulStone.MaterialNum)
        {
            textColor = "[FF0000]";
        }
        HaveNumber.text = textColor + soulStone.MaterialBagNum + "[FFEA00]/" + soulStone.MaterialNum;
        // Kind is a 1-based index into the six Colors, so a value outside 1 to 6 throws.
        Background.color = SoulStoneMergeItem.Colors[soulStone.Kind - 1];
        UIPanel panel = GetComponent<UIPanel>();
        if (panel)
        {
            Destroy(panel);//只能放在最后
        }
    }

    private void Deatil(SoulStoneItemDetailData soulStoneItemData)
    {
        SoulStoneDetailView view = SceneManager.Instance.loadScene<SoulStoneDetailView>(SceneType.SoulStoneDetail);
        if (view)
        {
            view.Show(SoulStoneItemOperate.Detail, soulStoneItemData);
        }
    }

    private void ItemClick()
    {
        SoulStoneItemDetailData.Action[this](SoulStoneItemOperate.Detail);
    }

    private void Merge()
    {
        SoulStoneItemDetailData.Action[this](SoulStoneItemOperate.Merge);
    }
}
