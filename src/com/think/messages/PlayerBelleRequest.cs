/*
 * Request with a ReqType byte, an item id and an event id.
 */
namespace com.think.messages
{
    public class PlayerBelleRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int Item_id { get; set; }
        public int EventId { get; set; }
    }
}
