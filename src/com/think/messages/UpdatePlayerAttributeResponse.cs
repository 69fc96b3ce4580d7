/*
 * Message with a byte attribute id and three value slots of different types: a string, an int and
 * a long.
 */
namespace com.think.messages
{
    public class UpdatePlayerAttributeResponse : MessageBase
    {
        public byte Attribute_id { get; set; }
        public string Attribute_str { get; set; }
        public int Attribute_value { get; set; }
        public long Attribute_value_long { get; set; }
    }
}
