/*
 * Recruit reply carrying a general id, an IsRecruit flag, a success flag and a GeneralResponse.
 */
namespace com.think.messages
{
    public class RecruitGeneralResponse : MessageBase
    {
        public GeneralResponse General { get; set; }
        public int General_id { get; set; }
        public bool IsRecruit { get; set; }
        public bool IsSuccess { get; set; }
    }
}
