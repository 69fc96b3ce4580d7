/*
 * Message type with a Type byte, an Ischecked flag and an integer TargetID.
 */
namespace com.think.messages
{
    public class ConfirmmationRequest : MessageBase
    {
        public byte Type { get; set; }
        public bool Ischecked { get; set; }
        public int TargetID { get; set; }
    }
}
