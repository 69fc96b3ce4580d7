/*
 * Star bag request with ids and counts. The Protection and Wish ints sit beside the
 * IsBuyProtection and IsBuyWish flags, and each is its own field with no link enforced between
 * them.
 */
namespace com.think.messages
{
    public class PlayerStarBagRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Instance_id { get; set; }
        public int Star_id { get; set; }
        public int General_id { get; set; }
        public int Synthetize_num { get; set; }
        public int Protection { get; set; }
        public int Wish { get; set; }
        public bool IsBuyProtection { get; set; }
        public bool IsBuyWish { get; set; }
        public int Automatic_num { get; set; }
    }
}
