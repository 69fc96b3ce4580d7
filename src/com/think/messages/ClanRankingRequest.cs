/*
 * Message type with a Type byte plus Clan_id and Clan_ranking_id integers.
 */
namespace com.think.messages
{
    public class ClanRankingRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Clan_id { get; set; }
        public int Clan_ranking_id { get; set; }
    }
}
