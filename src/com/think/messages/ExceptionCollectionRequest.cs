/*
 * Message type carrying one string, Exception_content.
 */
namespace com.think.messages
{
    public class ExceptionCollectionRequest : MessageBase
    {
        public string Exception_content { get; set; }
    }
}
