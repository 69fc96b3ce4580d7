/*
 * Holds a List of PositionResponse items, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class CtiyAreaResponse : MessageBase
    {
        public List<PositionResponse> PositionResponseList { get; set; }
    }
}
