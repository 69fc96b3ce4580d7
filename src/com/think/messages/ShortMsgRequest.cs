/*
 * Message request with a MsgType byte and a long MsgID.
 */
namespace com.think.messages
{
    public class ShortMsgRequest : MessageBase
    {
        public byte MsgType { get; set; }
        public long MsgID { get; set; }
    }
}
