/*
 * A shop view that stores the store list; DelShopItem only records the update response and leaves
 * the stored list unchanged.
 */
using com.think.messages;

/// <summary>
/// 神秘商店和漫买买商店。
/// </summary>
public class ShopViewScript : SceneViewer
{
    private StoreListResponse response;
    private StoreUpdateResponse delResponse;

    public StoreListResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 商品已售出。
    /// </summary>
    public void DelShopItem(StoreUpdateResponse response)
    {
        delResponse = response;
    }
}
