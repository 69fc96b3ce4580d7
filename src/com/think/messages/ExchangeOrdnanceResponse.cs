namespace com.think.messages
{
    public class ExchangeOrdnanceResponse : MessageBase
    {
    }
}
