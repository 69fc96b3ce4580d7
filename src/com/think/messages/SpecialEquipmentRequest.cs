/*
 * Message with a byte Type plus general and debris ids.
 */
namespace com.think.messages
{
    public class SpecialEquipmentRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
        public int Debris_id { get; set; }
    }
}
