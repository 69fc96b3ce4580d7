/// <summary>
/// 付费方式（GameInfo.PayType）。
/// </summary>
public enum EmunPayType
{
    NOT_OPEN = 0,
    UC = 1,
    XIAOMI = 2,
    ALiPay = 3
}
