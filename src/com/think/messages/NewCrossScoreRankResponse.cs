/*
 * Score rank reply bundling a list of fight log entries with a list of ranked player rows; both
 * lists are null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class NewCrossScoreRankResponse : MessageBase
    {
        public List<NewCrossPlayerFightLogResponse> LogList { get; set; }
        public List<NewCrossWeedOutScoreRankPlayerResponse> PlayerRankList { get; set; }
    }
}
