/*
 * Message with a byte ShowOff_type, an int ShowOff_id and a string Show_name.
 */
namespace com.think.messages
{
    public class ToShowOffRequest : MessageBase
    {
        public byte ShowOff_type { get; set; }
        public int ShowOff_id { get; set; }
        public string Show_name { get; set; }
    }
}
