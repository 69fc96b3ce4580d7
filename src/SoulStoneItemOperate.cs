/// <summary>
/// 魂石的操作。
/// </summary>
public enum SoulStoneItemOperate
{
    Detail,//详情
    Equip,//装备
    UnEquip,//卸下
    Merge,//合成
    Exchange,//兑换
}
