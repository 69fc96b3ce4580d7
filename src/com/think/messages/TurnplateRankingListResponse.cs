/*
 * Message carrying a single int Ranking_type as its own property.
 */
namespace com.think.messages
{
    public class TurnplateRankingListResponse : MessageBase
    {
        public int Ranking_type { get; set; }
    }
}
