namespace com.think.messages
{
    public class SkipHintResponse : MessageBase
    {
        public int Type { get; set; }
    }
}
