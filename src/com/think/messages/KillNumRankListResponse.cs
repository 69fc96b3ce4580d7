/*
 * Message with one list field of KillNumRankResponse entries at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class KillNumRankListResponse : MessageBase
    {
        public List<KillNumRankResponse> RankList { get; set; }
    }
}
