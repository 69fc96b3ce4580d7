/*
 * Message with a byte Type and three int ids: dungeon, dungeon map and general.
 */
namespace com.think.messages
{
    public class ThroughDungeonRequest : MessageBase
    {
        public byte Type { get; set; }
        public int DungeonId { get; set; }
        public int DungeonMapID { get; set; }
        public int General_id { get; set; }
    }
}
