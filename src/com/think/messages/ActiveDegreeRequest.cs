/*
 * Message type carrying a single ReqType byte and nothing else.
 */
namespace com.think.messages
{
    public class ActiveDegreeRequest : MessageBase
    {
        public byte ReqType { get; set; }
    }
}
