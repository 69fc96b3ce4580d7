/*
 * Strategy request with a Type byte, a strategy id and an Exchange_num.
 */
namespace com.think.messages
{
    public class PlayerStrategyRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Strategy_id { get; set; }
        public int Exchange_num { get; set; }
    }
}
