/*
 * Message type with a Type byte, dungeon, map, general and borrowed-general ids, plus Ischecked
 * and IsSell flags, both false by default.
 */
namespace com.think.messages
{
    public class BossDungeonRequest : MessageBase
    {
        public byte Type { get; set; }
        public int DungeonId { get; set; }
        public int DungeonMapID { get; set; }
        public int General_id { get; set; }
        public bool Ischecked { get; set; }
        public int Borrow_general_id { get; set; }
        public bool IsSell { get; set; }
    }
}
