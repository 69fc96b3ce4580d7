/*
 * Recruit request pairing a general id with an IsRecruit flag.
 */
namespace com.think.messages
{
    public class RecruitGeneralRequest : MessageBase
    {
        public int General_id { get; set; }
        public bool IsRecruit { get; set; }
    }
}
