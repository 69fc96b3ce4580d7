/*
 * Fight request carrying a Type byte, two int user ids, fight and war zone ids, and a list of long
 * player ids.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class NewCrossServerKingsFightRequest : MessageBase
    {
        public byte Type { get; set; }
        public int User_id { get; set; }
        public int User_id2 { get; set; }
        public int Fight_id { get; set; }
        public int War_zone { get; set; }
        public List<long> FightPlayerList { get; set; }
    }
}
