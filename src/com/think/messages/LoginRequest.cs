/*
 * Login request of ten fields; Type is a byte at id 1, and any string left null, such as
 * NewPassword or Email, is left out of the output.
 */
namespace com.think.messages
{
    public class LoginRequest : MessageBase
    {
        public byte Type { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string NewPassword { get; set; }
        public int New_type { get; set; }
        public int ReqType { get; set; }
        public string Email { get; set; }
        public string Publisher { get; set; }
        public string Client_type { get; set; }
        public string Client_version { get; set; }
    }
}
