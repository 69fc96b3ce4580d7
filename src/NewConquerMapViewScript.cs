/*
 * A scene view that carries one StrongholdItem in a settable property and has no logic.
 */
using com.think.game.map;

/// <summary>
/// 征战地图上一个据点的界面。
/// </summary>
public class NewConquerMapViewScript : SceneViewer
{
    public StrongholdItem SItem { get; set; }
}
