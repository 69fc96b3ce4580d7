/*
 * Message type pairing a Debris_id and an Amount with a nested DebrisDetailResponse.
 */
namespace com.think.messages
{
    public class DebrisBagResponse : MessageBase
    {
        public int Debris_id { get; set; }
        public int Amount { get; set; }
        public DebrisDetailResponse DebrisDetail { get; set; }
    }
}
