/*
 * Message whose only own property is a byte Type.
 */
namespace com.think.messages
{
    public class TurnplateRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
