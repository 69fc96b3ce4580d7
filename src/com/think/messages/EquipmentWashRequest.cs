/*
 * Request with a ReqType byte, an InstanceId, a Thrift THashSet<byte> LockTrough that ignores
 * duplicate entries, and two byte index fields.
 */
using Thrift.Collections;

namespace com.think.messages
{
    public class EquipmentWashRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int InstanceId { get; set; }
        public THashSet<byte> LockTrough { get; set; }
        public byte BatchWashLockIndex { get; set; }
        public byte BuyWashStoneShopIndex { get; set; }
    }
}
