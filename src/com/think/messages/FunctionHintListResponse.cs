/*
 * Message holding one list field, id 1, of FunctionHintResponse, which has no fields.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class FunctionHintListResponse : MessageBase
    {
        public List<FunctionHintResponse> ListHint { get; set; }
    }
}
