/*
 * Store reply with an int Type and a list of PrivateStoreResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PrivateListStoreResponse : MessageBase
    {
        public List<PrivateStoreResponse> PrivateStorelist { get; set; }
        public int Type { get; set; }
    }
}
