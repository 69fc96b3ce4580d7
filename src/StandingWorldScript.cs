using com.think.messages;

/// <summary>
/// 世界杀敌排行。
/// </summary>
public class StandingWorldScript : SceneViewer
{
    private KillNumRankListResponse response;

    public KillNumRankListResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
