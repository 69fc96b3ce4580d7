/*
 * Request of seven fields numbered by position; Type is a byte, Lvl_limit an I16, and the two
 * limits are booleans.
 */
namespace com.think.messages
{
    public class GVE_FightCreateRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Instance_id { get; set; }
        public int Id { get; set; }
        public short Lvl_limit { get; set; }
        public bool Clan_limit { get; set; }
        public bool Gang_limit { get; set; }
        public int User_id { get; set; }
    }
}
