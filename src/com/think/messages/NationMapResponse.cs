/*
 * Message with two map fields; NodeInfo nests lists of string-to-int maps under int keys.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class NationMapResponse : MessageBase
    {
        public Dictionary<string, int> CenterNode { get; set; }
        public Dictionary<int, List<Dictionary<string, int>>> NodeInfo { get; set; }
    }
}
