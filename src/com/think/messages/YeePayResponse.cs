/*
 * Message whose only own property is a string Content.
 */
namespace com.think.messages
{
    public class YeePayResponse : MessageBase
    {
        public string Content { get; set; }
    }
}
