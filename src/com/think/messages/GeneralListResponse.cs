/*
 * Message carrying one list field, id 1, of GeneralResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class GeneralListResponse : MessageBase
    {
        public List<GeneralResponse> GeneralList { get; set; }
    }
}
