/*
 * Request with Type as byte field 1 and HaremId as I32 field 2.
 */
namespace com.think.messages
{
    public class HaremRequest : MessageBase
    {
        public byte Type { get; set; }
        public int HaremId { get; set; }
    }
}
