/*
 * Map item entry pairing a Name with an int Num.
 */
namespace com.think.messages
{
    public class PlayerMapItemsResponse : MessageBase
    {
        public string Name { get; set; }
        public int Num { get; set; }
    }
}
