/*
 * Dungeon request with a Type byte plus instance, dungeon and user ids.
 */
namespace com.think.messages
{
    public class PersonsDungeonRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Instance_id { get; set; }
        public int Dungeon_id { get; set; }
        public int User_id { get; set; }
    }
}
