/*
 * Result message holding a list of fight log entries, which stays null until a sender assigns it.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class NewCrossServerKingsFightWeedOutResultResponse : MessageBase
    {
        public List<NewCrossPlayerFightLogResponse> ListFightLog { get; set; }
    }
}
