/*
 * Message type with an Out_trade_no string, an integer Total_fee and a Subject string.
 */
namespace com.think.messages
{
    public class AlipayRequest : MessageBase
    {
        public string Out_trade_no { get; set; }
        public int Total_fee { get; set; }
        public string Subject { get; set; }
    }
}
