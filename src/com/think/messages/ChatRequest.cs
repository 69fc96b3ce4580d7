/*
 * Message type with a ChatType byte, a NickName string and a Content string.
 */
namespace com.think.messages
{
    public class ChatRequest : MessageBase
    {
        public byte ChatType { get; set; }
        public string NickName { get; set; }
        public string Content { get; set; }
    }
}
