/*
 * Message type with ChatType and Content, lacking ChatRequest's NickName.
 */
namespace com.think.messages
{
    public class ChatResponse : MessageBase
    {
        public byte ChatType { get; set; }
        public string Content { get; set; }
    }
}
