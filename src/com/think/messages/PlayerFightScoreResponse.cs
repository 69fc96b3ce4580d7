/*
 * Score entry with a string Icon, an int Index and a byte Score from 0 to 255.
 */
namespace com.think.messages
{
    public class PlayerFightScoreResponse : MessageBase
    {
        public string Icon { get; set; }
        public int Index { get; set; }
        public byte Score { get; set; }
    }
}
