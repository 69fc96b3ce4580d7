/*
 * Message with a byte Type, an int Map_id and an int ItemID.
 */
namespace com.think.messages
{
    public class WordMapRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Map_id { get; set; }
        public int ItemID { get; set; }
    }
}
