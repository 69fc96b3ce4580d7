/*
 * Message type carrying a single nested BagResponse.
 */
namespace com.think.messages
{
    public class EquipmentWashUpgradeResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
