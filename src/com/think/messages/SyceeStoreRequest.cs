/*
 * Message with a byte Type and an int Pos, both settable.
 */
namespace com.think.messages
{
    public class SyceeStoreRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Pos { get; set; }
    }
}
