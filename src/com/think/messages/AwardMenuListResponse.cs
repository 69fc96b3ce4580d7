/*
 * Holds a List of AwardMenuResponse items that reads null until a caller assigns one.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class AwardMenuListResponse : MessageBase
    {
        public List<AwardMenuResponse> AwardMenuList { get; set; }
    }
}
