/*
 * Message with one own property, an int Type, unlike TopRequest's byte.
 */
namespace com.think.messages
{
    public class TopTypeResponse : MessageBase
    {
        public int Type { get; set; }
    }
}
