/// <summary>
/// OtherRequest 的类型。
/// </summary>
public enum OtherType : byte
{
    OTHER_TYPE_RECORD_GOLD = 1
}
