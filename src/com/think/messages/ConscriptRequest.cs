/*
 * Message type carrying one Type byte and nothing else.
 */
namespace com.think.messages
{
    public class ConscriptRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
