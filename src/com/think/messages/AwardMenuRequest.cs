/*
 * Message type with a byte Award_type, narrower than the int in AwardMenuResponse.
 */
namespace com.think.messages
{
    public class AwardMenuRequest : MessageBase
    {
        public byte Award_type { get; set; }
    }
}
