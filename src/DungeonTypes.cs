/// <summary>
/// 副本关卡类型（DungeonModelResponse.DungeonType）；Stage 也是领取关卡宝箱的请求类型。
/// </summary>
public enum DungeonTypes : byte
{
    Common = 0,
    Task = 1,
    Box = 2,
    Stage = 6
}
