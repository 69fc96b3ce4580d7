/*
 * Holds a List of int in WashDataList, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class EquipmentBatchWashResponse : MessageBase
    {
        public List<int> WashDataList { get; set; }
    }
}
