/*
 * Message type wrapping one BagResponse, as several equipment wash responses do.
 */
namespace com.think.messages
{
    public class EquipmentIntensifyResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
