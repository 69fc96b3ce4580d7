/*
 * Message type whose ReqType byte sits beside dungeon, map, dungeon-general and general ids; Site
 * is a byte, so 0 to 255.
 */
namespace com.think.messages
{
    public class BloodyBattleRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int DungeonId { get; set; }
        public int DungeonMapID { get; set; }
        public int Dungeon_general_id { get; set; }
        public int General_id { get; set; }
        public byte Site { get; set; }
    }
}
