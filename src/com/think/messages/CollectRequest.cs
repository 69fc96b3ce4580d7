/*
 * Message type carrying a single Type byte.
 */
namespace com.think.messages
{
    public class CollectRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
