using com.think.messages;

public class CrossServerWar2ViewScript : SceneViewer
{
    /// <summary>
    /// 淘汰赛结果, read by CrossServerWar6ViewScript when it opens
    /// </summary>
    public static NewCrossServerKingsFightWeedOutResultResponse weedOutResponse;

    public NewCrossServerKingsFightWeedOutResponse Response { get; set; }
    public NewCrossScoreRankResponse ScoreResponse { get; set; }
    public RefreshFoeResponse RefightResponse { get; set; }

    public NewCrossServerKingsFightWeedOutResultResponse WeedOutResponse
    {
        get { return weedOutResponse; }
        set { weedOutResponse = value; }
    }
}
