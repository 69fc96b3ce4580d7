/*
 * Request with Type and WashType bytes and a general id.
 */
namespace com.think.messages
{
    public class PlayerWashPointRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
        public byte WashType { get; set; }
    }
}
