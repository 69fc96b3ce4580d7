/*
 * Message type with Re_type, Id and RemainingTime integers plus an Occupy_detail string.
 */
namespace com.think.messages
{
    public class ClanFightPlayerBuffResponse : MessageBase
    {
        public int Re_type { get; set; }
        public int Id { get; set; }
        public int RemainingTime { get; set; }
        public string Occupy_detail { get; set; }
    }
}
