/*
 * Message type returning a Type byte and a Content string.
 */
namespace com.think.messages
{
    public class ConfirmmationResponse : MessageBase
    {
        public byte Type { get; set; }
        public string Content { get; set; }
    }
}
