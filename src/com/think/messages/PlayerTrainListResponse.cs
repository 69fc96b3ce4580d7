namespace com.think.messages
{
    public class PlayerTrainListResponse : MessageBase
    {
        public int Type { get; set; }
    }
}
