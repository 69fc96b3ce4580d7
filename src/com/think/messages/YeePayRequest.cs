/*
 * Message with byte PayType and CardType, an int CardFee, and the card number and password as
 * strings.
 */
namespace com.think.messages
{
    public class YeePayRequest : MessageBase
    {
        public byte PayType { get; set; }
        public byte CardType { get; set; }
        public int CardFee { get; set; }
        public string CardNo { get; set; }
        public string CardPw { get; set; }
    }
}
