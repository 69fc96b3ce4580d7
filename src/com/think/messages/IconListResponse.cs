/*
 * Message whose field 1 is a list of IconResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class IconListResponse : MessageBase
    {
        public List<IconResponse> IconList { get; set; }
    }
}
