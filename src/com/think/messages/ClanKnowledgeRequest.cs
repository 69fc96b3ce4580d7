/*
 * Message type with a ReqType byte and an integer KnowLedgeType.
 */
namespace com.think.messages
{
    public class ClanKnowledgeRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int KnowLedgeType { get; set; }
    }
}
