/*
 * Message type wrapping one nested BagResponse.
 */
namespace com.think.messages
{
    public class EquipmentCompleteBatchWashResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
