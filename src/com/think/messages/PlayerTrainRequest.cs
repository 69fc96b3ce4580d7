/*
 * Train request with Type and Site bytes and a general id.
 */
namespace com.think.messages
{
    public class PlayerTrainRequest : MessageBase
    {
        public byte Type { get; set; }
        public byte Site { get; set; }
        public int General_id { get; set; }
    }
}
