/*
 * Reply that holds pay records as a plain list of strings.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PayRecordListResponse : MessageBase
    {
        public List<string> PayRecordList { get; set; }
    }
}
