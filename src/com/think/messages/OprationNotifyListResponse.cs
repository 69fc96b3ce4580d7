namespace com.think.messages
{
    public class OprationNotifyListResponse : MessageBase
    {
    }
}
