/*
 * Message type with a Type byte and an integer InstanceId.
 */
namespace com.think.messages
{
    public class EquipmentIntensifyRequest : MessageBase
    {
        public byte Type { get; set; }
        public int InstanceId { get; set; }
    }
}
