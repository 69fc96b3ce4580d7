/*
 * Request with Type and ActivityId as bytes, then Pos and Line as I32 values.
 */
namespace com.think.messages
{
    public class NationFightRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte ActivityId { get; set; }
        public int Pos { get; set; }
        public int Line { get; set; }
    }
}
