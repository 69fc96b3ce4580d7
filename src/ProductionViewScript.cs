using com.think.messages;

/// <summary>
/// 装备洗练（61086）。
/// </summary>
public class ProductionViewScript : SceneViewer
{
    /// <summary>
    /// 洗练装备的详情。
    /// </summary>
    public ProductionItemInfoScript itemInfo;

    /// <summary>
    /// 洗练后的装备。
    /// </summary>
    public void OnXiLianItem(BagResponse bag)
    {
        if (bag != null)
        {
            itemInfo.Bag = bag;
        }
    }
}
