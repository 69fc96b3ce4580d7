namespace com.think.messages
{
    public class OprationNotifyResponse : MessageBase
    {
    }
}
