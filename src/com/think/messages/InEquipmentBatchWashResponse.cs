/*
 * Message with one field, a list of I32 values, at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class InEquipmentBatchWashResponse : MessageBase
    {
        public List<int> WashDataList { get; set; }
    }
}
