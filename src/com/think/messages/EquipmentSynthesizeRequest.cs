/*
 * Message type with a Type byte and an integer InstanceId, shaped like EquipmentIntensifyRequest.
 */
namespace com.think.messages
{
    public class EquipmentSynthesizeRequest : MessageBase
    {
        public byte Type { get; set; }
        public int InstanceId { get; set; }
    }
}
