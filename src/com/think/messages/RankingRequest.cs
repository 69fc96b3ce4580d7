/*
 * Ranking request with a Type byte, a target user id and a ranking.
 */
namespace com.think.messages
{
    public class RankingRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Target_user_id { get; set; }
        public int Target_user_ranking { get; set; }
    }
}
