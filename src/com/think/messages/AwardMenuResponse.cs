/*
 * Message type with one integer Award_type, wider than AwardMenuRequest's byte.
 */
namespace com.think.messages
{
    public class AwardMenuResponse : MessageBase
    {
        public int Award_type { get; set; }
    }
}
