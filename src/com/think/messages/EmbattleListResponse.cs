/*
 * Holds a List of EmbattleResponse entries plus two pairs of requirement text and site byte,
 * Next_* and Res_next_*, that are set independently.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class EmbattleListResponse : MessageBase
    {
        public List<EmbattleResponse> Embattle { get; set; }
        public string Next_require { get; set; }
        public byte Next_site { get; set; }
        public string Res_next_require { get; set; }
        public byte Res_next_site { get; set; }
    }
}
