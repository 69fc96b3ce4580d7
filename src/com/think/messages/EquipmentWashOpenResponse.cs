/*
 * Message type carrying one nested BagResponse.
 */
namespace com.think.messages
{
    public class EquipmentWashOpenResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
