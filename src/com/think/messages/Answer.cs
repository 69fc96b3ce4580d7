/*
 * Message type pairing an integer answer id and icon with an Answer_content string.
 */
namespace com.think.messages
{
    public class Answer : MessageBase
    {
        public int Answer_id { get; set; }
        public string Answer_content { get; set; }
        public int Answer_icon { get; set; }
    }
}
