/*
 * Message whose only own property is a byte Type, 0 to 255.
 */
namespace com.think.messages
{
    public class TopRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
