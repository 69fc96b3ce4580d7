/*
 * Message type with an integer Dungeon_id and a Dungeon_name string.
 */
namespace com.think.messages
{
    public class DungeonWarResponse : MessageBase
    {
        public int Dungeon_id { get; set; }
        public string Dungeon_name { get; set; }
    }
}
