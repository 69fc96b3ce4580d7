/// <summary>
/// SDK统计的界面编号（AndroidGameSdk.enterUI）。
/// </summary>
public enum StatisticsType
{
    ChooseServer = 102,//选择服务器
    InGame = 202,//进入游戏
}
