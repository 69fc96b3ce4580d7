/*
 * Message type with a Type byte and an integer Id.
 */
namespace com.think.messages
{
    public class CDTimeRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Id { get; set; }
    }
}
