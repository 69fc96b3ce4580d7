/*
 * Message with a single list field of PlayerInfoResponse structs at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class HeroRankingResponse : MessageBase
    {
        public List<PlayerInfoResponse> PlayerList { get; set; }
    }
}
