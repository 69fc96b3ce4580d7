/*
 * Message type with an integer Id; Time is kept as a string, not a date type.
 */
namespace com.think.messages
{
    public class ClanNoticeResponse : MessageBase
    {
        public int Id { get; set; }
        public string Time { get; set; }
        public string Content { get; set; }
    }
}
