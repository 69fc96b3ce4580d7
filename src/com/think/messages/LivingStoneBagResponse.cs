/*
 * Message of five fields, with the nested LivingStoneDetail struct as field 3, omitted when null.
 */
namespace com.think.messages
{
    public class LivingStoneBagResponse : MessageBase
    {
        public int Amount { get; set; }
        public int Instance_id { get; set; }
        public LivingStoneDetailResponse LivingStoneDetail { get; set; }
        public int Stone_id { get; set; }
        public int User_id { get; set; }
    }
}
