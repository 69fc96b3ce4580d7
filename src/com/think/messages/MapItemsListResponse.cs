/*
 * Message with Image, Influence_info and a list of MapItemsResponse as fields 1 to 3.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class MapItemsListResponse : MessageBase
    {
        public int Image { get; set; }
        public string Influence_info { get; set; }
        public List<MapItemsResponse> ListItems { get; set; }
    }
}
