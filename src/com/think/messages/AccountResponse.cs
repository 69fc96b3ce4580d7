/*
 * A server response of account data, built on MessageBase, with plain settable properties and no
 * logic of its own.
 */
namespace com.think.messages
{
    public class AccountResponse : MessageBase
    {
        public int RespType { get; set; }
        public int State { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
    }
}
