/*
 * Message type pairing a BuyType byte with an integer Number.
 */
namespace com.think.messages
{
    public class BuyRequest : MessageBase
    {
        public byte BuyType { get; set; }
        public int Number { get; set; }
    }
}
