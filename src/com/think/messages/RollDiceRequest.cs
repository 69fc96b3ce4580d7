/*
 * Dice request that carries only a Type byte.
 */
namespace com.think.messages
{
    public class RollDiceRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
