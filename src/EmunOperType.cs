/// <summary>
/// 副本类请求的操作类型。
/// </summary>
public enum EmunOperType
{
    RECURSIVE_DIG = 0,
    GET_BLOODY_BATTLE_MAP = 1
}
