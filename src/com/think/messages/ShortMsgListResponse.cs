/*
 * Reply that lists ShortMsgResponse entries in ShortMsgResponseList.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ShortMsgListResponse : MessageBase
    {
        public List<ShortMsgResponse> ShortMsgResponseList { get; set; }
    }
}
