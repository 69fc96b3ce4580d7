/*
 * Message holding a list of UpdateGeneralAttributeResponse entries in AttrList.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class UpdateGeneralAttributeListResponse : MessageBase
    {
        public List<UpdateGeneralAttributeResponse> AttrList { get; set; }
    }
}
