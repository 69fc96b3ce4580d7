/// <summary>
/// 魂石兑换界面的打开方式。
/// </summary>
public enum SoulWindowOpenType
{
    Exchange,//兑换
    Merge,//合成
}
