/*
 * Envelope reply with an int Type and one slot per sub-reply, covering score ranks, fight logs,
 * fight, table, refresh and weed-out results; each slot is null until set.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class NewCrossServerKingsResponse : MessageBase
    {
        /// <summary>
        /// FightResultConfirmResponse and ScoreRankResponse share one type, so a reader must pick
        /// the slot by name, not by type.
        /// </summary>
        public NewCrossScoreRankResponse FightResultConfirmResponse { get; set; }
        public NewCrossServerKingsFightWeedOutResponse FightWeedOut { get; set; }
        public List<NewCrossPlayerFightLogResponse> ListAgainst { get; set; }
        public List<NewCrossPlayerFightLogResponse> ListFightLog { get; set; }
        public NewCrossServerKingsFightResponse NewCrossServerKingsFightResponse { get; set; }
        public NewCrossServerKingsFightTableResponse NewCrossServerKingsFightTableResponse { get; set; }
        public RefreshFoeResponse RefreshFoeResponse { get; set; }
        public NewCrossScoreRankResponse ScoreRankResponse { get; set; }
        public int Type { get; set; }
        public NewCrossServerKingsFightWeedOutResultResponse WeeOutResult { get; set; }
    }
}
