/*
 * Request with byte fields Type and Inherit_type at ids 1 and 4, around two I32 general ids.
 */
namespace com.think.messages
{
    public class InheritRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
        public int Be_general_id { get; set; }
        public byte Inherit_type { get; set; }
    }
}
