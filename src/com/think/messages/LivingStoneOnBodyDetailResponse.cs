/*
 * Message pairing a nested LivingStoneDetailResponse as field 1 with Pos as field 2.
 */
namespace com.think.messages
{
    public class LivingStoneOnBodyDetailResponse : MessageBase
    {
        public LivingStoneDetailResponse LivingStoneDetail { get; set; }
        public int Pos { get; set; }
    }
}
