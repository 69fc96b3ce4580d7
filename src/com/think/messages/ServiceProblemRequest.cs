/*
 * Problem request with Type and ProplemType bytes and a Problem_desc text.
 */
namespace com.think.messages
{
    public class ServiceProblemRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte ProplemType { get; set; }
        public string Problem_desc { get; set; }
    }
}
