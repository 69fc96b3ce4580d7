/*
 * Stores the turntable award response for this viewer; no display work is done here.
 */
using com.think.messages;

/// <summary>
/// 转盘奖励。
/// </summary>
public class TurntableAwardScript : SceneViewer
{
    private TurntableResponse response;

    public TurntableResponse Response
    {
        get { return response; }
        set { response = value; }
    }
}
