/// <summary>
/// 英雄关卡介绍界面（武将与密技）。
/// </summary>
public class DungeonGeneralListViewScript : SceneViewer
{
    public StrategyListScript strategyList;
}
