/// <summary>
/// Recharge of channels that take payment in their own SDK page.
/// </summary>
public class ChannelUtil
{
    public static void SpecialChannel()
    {
        AndroidGameSdk.pay(0, Utils.createTradeNo(), 0);
    }
}
