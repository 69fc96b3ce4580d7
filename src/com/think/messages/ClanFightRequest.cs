/*
 * Message type with a ReqType byte, a short TargetPointId, an integer Skillid and a Ranking_type
 * byte.
 */
namespace com.think.messages
{
    public class ClanFightRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public short TargetPointId { get; set; }
        public int Skillid { get; set; }
        public byte Ranking_type { get; set; }
    }
}
