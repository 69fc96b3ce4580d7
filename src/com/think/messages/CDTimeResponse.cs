/*
 * Message type with integer Id and CdTime values plus three byte fields: Type, State and Color.
 */
namespace com.think.messages
{
    public class CDTimeResponse : MessageBase
    {
        public int Id { get; set; }
        public byte Type { get; set; }
        public byte State { get; set; }
        public int CdTime { get; set; }
        public byte Color { get; set; }
    }
}
