/*
 * Fight log entry pairing two player names, UserName and UserName2, with an IsSuccess flag.
 */
namespace com.think.messages
{
    public class NewCrossPlayerFightLogResponse : MessageBase
    {
        public string UserName { get; set; }
        public string UserName2 { get; set; }
        public bool IsSuccess { get; set; }
    }
}
