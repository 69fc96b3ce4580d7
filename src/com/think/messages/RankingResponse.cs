namespace com.think.messages
{
    public class RankingResponse : MessageBase
    {
        public CDTimeResponse CdTime { get; set; }
    }
}
