/*
 * A scene view that holds one clan ranking detail response and has no logic.
 */
using com.think.messages;

/// <summary>
/// 官职竞技场的玩家详情界面。
/// </summary>
public class OfficerArenaPlayerViewer : SceneViewer
{
    public ClanRankingDetailResponse Response { get; set; }
}
