namespace com.think.messages
{
    public class QueryPlayerDetailResponse : MessageBase
    {
    }
}
