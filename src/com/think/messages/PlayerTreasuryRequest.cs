/*
 * Treasury request with Type and Resource_type bytes and a user id.
 */
namespace com.think.messages
{
    public class PlayerTreasuryRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte Resource_type { get; set; }
        public int User_id { get; set; }
    }
}
