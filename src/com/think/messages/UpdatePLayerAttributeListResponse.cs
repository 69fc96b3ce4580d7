/*
 * Message holding a list of UpdatePlayerAttributeResponse entries in AttrList.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class UpdatePLayerAttributeListResponse : MessageBase
    {
        public List<UpdatePlayerAttributeResponse> AttrList { get; set; }
    }
}
