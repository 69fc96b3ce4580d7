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

    protected override void _OnStart()
    {
        base._OnStart();
        RequestFactory.SendExpeditionRequest(0, 0, null);
    }
}
