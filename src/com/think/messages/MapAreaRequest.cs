/*
 * Request of five fields: four I32 values, then Index as a byte at id 5.
 */
namespace com.think.messages
{
    public class MapAreaRequest : MessageBase
    {
        public int Type { get; set; }
        public int City_id { get; set; }
        public int Area_type { get; set; }
        public int Area_id { get; set; }
        public byte Index { get; set; }
    }
}
