/*
 * Message type holding a single BagResponse in BagResponse.
 */
namespace com.think.messages
{
    public class EquipmentNormalWashResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
