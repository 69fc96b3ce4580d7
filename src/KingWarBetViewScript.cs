/*
 * Holds the bet message response for the betting screen.
 */
using com.think.messages;

/// <summary>
/// 王者争霸竞猜界面。
/// </summary>
public class KingWarBetViewScript : SceneViewer
{
    public BetMsgResponse Response { get; set; }
}
