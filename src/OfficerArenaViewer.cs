/*
 * A scene view that holds the clan ranking list response and has no logic.
 */
using com.think.messages;

/// <summary>
/// 官职竞技场界面。
/// </summary>
public class OfficerArenaViewer : SceneViewer
{
    public ClanRankingListResponse Response { get; set; }
}
