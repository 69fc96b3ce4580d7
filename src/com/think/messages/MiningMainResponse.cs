/*
 * Message of nine fields numbered in declaration order; MiningList is field 6, between InTime and
 * Steal_count, and is omitted when null.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class MiningMainResponse : MessageBase
    {
        public int Base_money { get; set; }
        public int Cd1 { get; set; }
        public int Cd2 { get; set; }
        public int Image { get; set; }
        public int InTime { get; set; }
        public List<MiningResponse> MiningList { get; set; }
        public int Steal_count { get; set; }
        public int Today_item { get; set; }
        public int Today_money { get; set; }
    }
}
