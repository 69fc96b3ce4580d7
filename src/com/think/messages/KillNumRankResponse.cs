/*
 * Rank row with five fields: UserId, Rank, UserName, KillNum and Clan, ids 1 to 5.
 */
namespace com.think.messages
{
    public class KillNumRankResponse : MessageBase
    {
        public int UserId { get; set; }
        public int Rank { get; set; }
        public string UserName { get; set; }
        public int KillNum { get; set; }
        public int Clan { get; set; }
    }
}
