/*
 * A shop item detail view that only stores its store response.
 */
using com.think.messages;

/// <summary>
/// 商店物品详情。
/// </summary>
public class ShopItemInfomationView : SceneViewer
{
    private StoreResponse response;

    public StoreResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
