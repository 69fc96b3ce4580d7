/*
 * Shop entry message of ten fields in declaration order, from Color as field 1 to Price as field
 * 10; a null Description or Name is omitted.
 */
namespace com.think.messages
{
    public class LivingStoneShopItemResponse : MessageBase
    {
        public int Color { get; set; }
        public string Description { get; set; }
        public int Icon { get; set; }
        public int Id { get; set; }
        public int Item_bag_num { get; set; }
        public int Item_id { get; set; }
        public int Kind { get; set; }
        public string Name { get; set; }
        public int Need_level { get; set; }
        public int Price { get; set; }
    }
}
