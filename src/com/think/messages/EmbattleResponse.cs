/*
 * Message type with an integer Site, an Approve flag and three integers: Cru_prob, Next_prob and
 * Next_gold.
 */
namespace com.think.messages
{
    public class EmbattleResponse : MessageBase
    {
        public int Site { get; set; }
        public bool Approve { get; set; }
        public int Cru_prob { get; set; }
        public int Next_prob { get; set; }
        public int Next_gold { get; set; }
    }
}
