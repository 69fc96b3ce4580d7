/*
 * A shop view that stores the full store list and, separately, one updated store entry; neither
 * setter refreshes the list or any label.
 */
using com.think.messages;

/// <summary>
/// 商店（61094）。
/// </summary>
public class ShopView : SceneViewer
{
    private StoreListResponse response;
    private StoreResponse updateSingle;

    public StoreListResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// 更新一件商品。
    /// </summary>
    public StoreResponse UpdateSingle
    {
        get { return updateSingle; }
        set { updateSingle = value; }
    }
}
