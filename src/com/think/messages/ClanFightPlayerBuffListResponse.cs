/*
 * Holds a List of ClanFightPlayerBuffResponse items in BuffList, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ClanFightPlayerBuffListResponse : MessageBase
    {
        public List<ClanFightPlayerBuffResponse> BuffList { get; set; }
    }
}
