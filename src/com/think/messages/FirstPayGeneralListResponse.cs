/*
 * Message whose only field, id 1, is a list of GeneralResponse structs.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class FirstPayGeneralListResponse : MessageBase
    {
        public List<GeneralResponse> GeneralList { get; set; }
    }
}
