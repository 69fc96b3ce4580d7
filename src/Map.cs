/// <summary>
/// 地图上打开的界面的场景编号。
/// </summary>
public enum Map
{
    /// <summary>
    /// The values come straight from SceneID, so a cast yields that scene number.
    /// </summary>
    adviser_resource = SceneID.AdviserAltarResourceView,
    PlayerInfoView = SceneID.PlayerViewer
}
