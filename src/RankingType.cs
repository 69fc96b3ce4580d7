/// <summary>
/// 竞技场排行请求的类型。
/// </summary>
public enum RankingType
{
    Challenge_Rank = 2,//挑战
}
