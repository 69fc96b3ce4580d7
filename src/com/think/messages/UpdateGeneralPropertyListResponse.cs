/*
 * Message holding a list of UpdateGeneralPropertyResponse entries in PropertyList.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class UpdateGeneralPropertyListResponse : MessageBase
    {
        public List<UpdateGeneralPropertyResponse> PropertyList { get; set; }
    }
}
