/*
 * Message whose only own property is the byte ReqType.
 */
namespace com.think.messages
{
    public class TurntableRequest : MessageBase
    {
        public byte ReqType { get; set; }
    }
}
