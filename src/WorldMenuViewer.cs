/*
 * Scene viewer that only stores the expedition menu response given to it and exposes it through
 * Response unchanged.
 */
using com.think.messages;

/// <summary>
/// 远征菜单。
/// </summary>
public class WorldMenuViewer : SceneViewer
{
    private ExpeditionMenuResponse response;

    public ExpeditionMenuResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
