/*
 * One train slot with a general id, a level, a Cd_time, a byte Site and a nested list of
 * PlayerTrainCaoDianResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerTrainResponse : MessageBase
    {
        public List<PlayerTrainCaoDianResponse> CaoDianList { get; set; }
        public int Cd_time { get; set; }
        public int General_id { get; set; }
        public int Lvl { get; set; }
        public byte Site { get; set; }
    }
}
