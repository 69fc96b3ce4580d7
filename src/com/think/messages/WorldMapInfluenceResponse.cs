/*
 * Message with icon and image ints, two strings, a map id and a nested ResourceListResponse.
 */
namespace com.think.messages
{
    public class WorldMapInfluenceResponse : MessageBase
    {
        public int Icon { get; set; }
        public int Image { get; set; }
        public string Influence_info { get; set; }
        public string Map_influence { get; set; }
        public int MapID { get; set; }
        public ResourceListResponse Resource { get; set; }
    }
}
