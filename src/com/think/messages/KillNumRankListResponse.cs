namespace com.think.messages
{
    public class KillNumRankListResponse : MessageBase
    {
    }
}
