/*
 * Message with Image, ItemID, Name and Trait as fields 1 to 4.
 */
namespace com.think.messages
{
    public class MapItemsResponse : MessageBase
    {
        public int Image { get; set; }
        public int ItemID { get; set; }
        public string Name { get; set; }
        public int Trait { get; set; }
    }
}
