namespace com.think.messages
{
    public class CDTimeListResponse : MessageBase
    {
    }
}
