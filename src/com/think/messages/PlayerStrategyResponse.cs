/*
 * Strategy entry carrying one Strategy_id int, which is 0 by default.
 */
namespace com.think.messages
{
    public class PlayerStrategyResponse : MessageBase
    {
        public int Strategy_id { get; set; }
    }
}
