/*
 * Cross-server knockout screen. OnScoreRank and OnWeedOutResult send kings-fight requests of types
 * 7 and 6. When a knockout result is assigned, it is kept in a static field and the result screen
 * is loaded.
 */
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

    /// <summary>
    /// 淘汰赛结果到达时打开结果界面（CrossServerWar6ViewScript）
    /// </summary>
    public NewCrossServerKingsFightWeedOutResultResponse WeedOutResponse
    {
        get { return weedOutResponse; }
        set
        {
            // The result is stored before loading, so the new screen can read the static field
            // when it opens.
            weedOutResponse = value;
            SceneManager.Instance.loadScene(SceneID.BattleCrossServerView6);
        }
    }

    /// <summary>
    /// 积分排行（CrossServerWar4ViewScript）
    /// </summary>
    void OnScoreRank()
    {
        RequestFactory.SendNewCrossServerKingsFightRequest(7);
    }

    /// <summary>
    /// 淘汰赛结果
    /// </summary>
    void OnWeedOutResult()
    {
        RequestFactory.SendNewCrossServerKingsFightRequest(6);
    }
}
