/*
 * Request pairing a Type byte with a UserName string.
 */
namespace com.think.messages
{
    public class OtherRequest : MessageBase
    {
        public byte Type { get; set; }
        public string UserName { get; set; }
    }
}
