/*
 * Message type carrying one Type byte, so values run 0 to 255.
 */
namespace com.think.messages
{
    public class ActivityRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
