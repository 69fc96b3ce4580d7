/*
 * Message type carrying only an integer Award_type value.
 */
namespace com.think.messages
{
    public class AwardDeleteResponse : MessageBase
    {
        public int Award_type { get; set; }
    }
}
