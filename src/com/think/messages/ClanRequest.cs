/*
 * Message type with a ReqType byte beside a clan id, a user name, notice text, Donate_money and
 * Donate_gold amounts and a Donate_type byte.
 */
namespace com.think.messages
{
    public class ClanRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int Clan_id { get; set; }
        public string User_name { get; set; }
        public string Notice { get; set; }
        public int Donate_money { get; set; }
        public int Donate_gold { get; set; }
        public byte Donate_type { get; set; }
    }
}
