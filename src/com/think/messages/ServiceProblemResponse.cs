/*
 * One problem entry with NickName, Problem_desc and Problem_reply strings.
 */
namespace com.think.messages
{
    public class ServiceProblemResponse : MessageBase
    {
        public string NickName { get; set; }
        public string Problem_desc { get; set; }
        public string Problem_reply { get; set; }
    }
}
