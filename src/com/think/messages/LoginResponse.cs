/*
 * Message with ServerId as I32 field 1 and SessionId as string field 2.
 */
namespace com.think.messages
{
    public class LoginResponse : MessageBase
    {
        public int ServerId { get; set; }
        public string SessionId { get; set; }
    }
}
