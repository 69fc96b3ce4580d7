/*
 * Holds a list of OprationNotifyResponse entries, each of which carries one Opration_id.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class OprationNotifyListResponse : MessageBase
    {
        public List<OprationNotifyResponse> NotifyList { get; set; }
    }
}
