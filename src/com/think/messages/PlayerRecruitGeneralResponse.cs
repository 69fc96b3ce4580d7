/*
 * Recruit reply listing generals, with an int Type and two refresh costs, Refresh_consume and
 * Refresh_gold.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerRecruitGeneralResponse : MessageBase
    {
        public List<GeneralResponse> GeneralList { get; set; }
        public int Refresh_consume { get; set; }
        public int Refresh_gold { get; set; }
        public int Type { get; set; }
    }
}
