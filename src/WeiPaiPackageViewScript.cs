/*
 * Scene viewer that holds the latest ordnance bag, added-item, single-delete and list-delete
 * responses handed to it; each setter or method only stores its message and does no display or
 * checking.
 */
using com.think.messages;

/// <summary>
/// 军械背包。
/// </summary>
public class WeiPaiPackageViewScript : SceneViewer
{
    private PlayerOrdnanceBagResponse response;
    private OrdnanceBagResponse addResponse;
    private DeletePlayerOrdnanceResponse delResponse;
    private ListDeletePlayerOrdnanceResponse delListResponse;

    public PlayerOrdnanceBagResponse Response
    {
        get { return response; }
        set { response = value; }
    }

    /// <summary>
    /// Each call replaces the previously stored message; earlier messages are not kept.
    /// </summary>
    public void AddOrdnanceBagResponse(OrdnanceBagResponse response)
    {
        addResponse = response;
    }

    public void DelPlayerOrdnanceResponse(DeletePlayerOrdnanceResponse response)
    {
        delResponse = response;
    }

    public void DelListPlayerOrdnanceResponse(ListDeletePlayerOrdnanceResponse response)
    {
        delListResponse = response;
    }
}
