/*
 * Message type carrying only the integer WinnerKillNum.
 */
namespace com.think.messages
{
    public class ClanFightPlayerSelfResponse : MessageBase
    {
        public int WinnerKillNum { get; set; }
    }
}
