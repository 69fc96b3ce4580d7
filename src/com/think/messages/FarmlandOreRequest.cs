/*
 * Message type with a Type byte, city, area type and area ids, and a byte Index.
 */
namespace com.think.messages
{
    public class FarmlandOreRequest : MessageBase
    {
        public byte Type { get; set; }
        public int City_id { get; set; }
        public int Area_type { get; set; }
        public int Area_id { get; set; }
        public byte Index { get; set; }
    }
}
