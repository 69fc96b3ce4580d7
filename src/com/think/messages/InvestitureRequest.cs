/*
 * Request with Type as byte field 1 and General_id as field 2.
 */
namespace com.think.messages
{
    public class InvestitureRequest : MessageBase
    {
        public byte Type { get; set; }
        public int General_id { get; set; }
    }
}
