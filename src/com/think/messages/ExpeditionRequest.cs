/*
 * Message type with a Type byte, an integer Map_id and a FriendList of ints that reads null until
 * assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ExpeditionRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Map_id { get; set; }
        public List<int> FriendList { get; set; }
    }
}
