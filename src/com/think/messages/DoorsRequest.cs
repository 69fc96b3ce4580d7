/*
 * Message type carrying one Type byte.
 */
namespace com.think.messages
{
    public class DoorsRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
