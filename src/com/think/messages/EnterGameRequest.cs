/*
 * Message type with ClientType and Type bytes and a short GeneralVersion.
 */
namespace com.think.messages
{
    public class EnterGameRequest : MessageBase
    {
        public byte ClientType { get; set; }
        public short GeneralVersion { get; set; }
        public byte Type { get; set; }
    }
}
