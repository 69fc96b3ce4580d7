/*
 * Message with byte Type, int InstanceID and byte Num, 0 to 255.
 */
namespace com.think.messages
{
    public class StoreRequest : MessageBase
    {
        public byte Type { get; set; }
        public int InstanceID { get; set; }
        public byte Num { get; set; }
    }
}
