namespace com.think.messages
{
    public class StarDetailResponse : MessageBase
    {
    }
}
