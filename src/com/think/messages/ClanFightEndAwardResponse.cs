/*
 * Message type carrying one integer Clan_id.
 */
namespace com.think.messages
{
    public class ClanFightEndAwardResponse : MessageBase
    {
        public int Clan_id { get; set; }
    }
}
