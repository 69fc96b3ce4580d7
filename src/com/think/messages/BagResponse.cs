/*
 * Message type for one bag entry: container, general, instance and item ids, a short slot Index, a
 * count in Nums and a nested ItemDetailResponse.
 */
namespace com.think.messages
{
    public class BagResponse : MessageBase
    {
        public int Type { get; set; }
        public int ContainerType { get; set; }
        public int GeneralID { get; set; }
        public short Index { get; set; }
        public int InstanceID { get; set; }
        public int ItemId { get; set; }
        public int Nums { get; set; }
        public ItemDetailResponse ItemDetail { get; set; }
    }
}
