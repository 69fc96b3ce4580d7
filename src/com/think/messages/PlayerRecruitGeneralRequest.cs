/*
 * Recruit request with Type and Use_type bytes and a general id.
 */
namespace com.think.messages
{
    public class PlayerRecruitGeneralRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
        public byte Use_type { get; set; }
    }
}
