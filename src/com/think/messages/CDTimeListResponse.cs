/*
 * Holds a List of CDTimeResponse entries in CdTimeList, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class CDTimeListResponse : MessageBase
    {
        public List<CDTimeResponse> CdTimeList { get; set; }
    }
}
