/// <summary>
/// 跨服战战报的一条：如淘汰赛的一场，双方和胜者。
/// </summary>
public class CSKuaFuPlayerResultItem : CSResultItem
{
}
