/*
 * Bag request with a Type byte, general and instance ids, and Index and Num as shorts, limited to
 * -32768 through 32767.
 */
namespace com.think.messages
{
    public class PlayerBagRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
        public int Instance_id { get; set; }
        public short Index { get; set; }
        public short Num { get; set; }
    }
}
