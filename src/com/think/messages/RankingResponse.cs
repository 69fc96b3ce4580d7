/*
 * Ranking reply bundling a CDTimeResponse, a player list and a list of ranking fight logs.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class RankingResponse : MessageBase
    {
        public CDTimeResponse CdTime { get; set; }
        public List<PlayerInfoResponse> PlayerList { get; set; }
        public List<RankingFightLogResponse> FightLogList { get; set; }
    }
}
