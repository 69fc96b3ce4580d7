/*
 * Message type with a Type byte and an ActivityId stored as a byte, unlike ActivityStartResponse's
 * int.
 */
namespace com.think.messages
{
    public class BossFightRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte ActivityId { get; set; }
    }
}
