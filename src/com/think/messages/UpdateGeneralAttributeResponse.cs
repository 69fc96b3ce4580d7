/*
 * Message pairing a byte attribute id with an int value for one general id.
 */
namespace com.think.messages
{
    public class UpdateGeneralAttributeResponse : MessageBase
    {
        public byte Attribute_id { get; set; }
        public int Attribute_value { get; set; }
        public int General_id { get; set; }
    }
}
