/*
 * Message type with dungeon and map ids, a DungeonType byte, three bools for capture, fight and
 * award states, and a nested ResourceListResponse.
 */
namespace com.think.messages
{
    public class DungeonModelResponse : MessageBase
    {
        public int DungeonId { get; set; }
        public int DungeonMapID { get; set; }
        public byte DungeonType { get; set; }
        public bool IsCapture { get; set; }
        public bool IsCanFight { get; set; }
        public bool IsCanReceiveAward { get; set; }
        public ResourceListResponse Resource { get; set; }
    }
}
