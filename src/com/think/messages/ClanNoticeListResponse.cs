/*
 * Holds a Name, an integer Sex and a List of ClanNoticeResponse entries; the list reads null until
 * assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ClanNoticeListResponse : MessageBase
    {
        public string Name { get; set; }
        public int Sex { get; set; }
        public List<ClanNoticeResponse> NoticeList { get; set; }
    }
}
