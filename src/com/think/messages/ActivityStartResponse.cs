/*
 * Message type carrying one integer ActivityId and no other members.
 */
namespace com.think.messages
{
    public class ActivityStartResponse : MessageBase
    {
        public int ActivityId { get; set; }
    }
}
