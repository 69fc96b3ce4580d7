/*
 * Response of five fields; Multiple is a float sent as a double, and Market is a byte.
 */
namespace com.think.messages
{
    public class FoodResponse : MessageBase
    {
        public float Multiple { get; set; }
        public int TradeVolume { get; set; }
        public int MaxTradeVolume { get; set; }
        public int Applanet { get; set; }
        public byte Market { get; set; }
    }
}
