/*
 * Message type tying a dungeon id, a dungeon map id and an award id to a nested
 * ResourceListResponse.
 */
namespace com.think.messages
{
    public class AwardBoxRensponse : MessageBase
    {
        public int DungeonId { get; set; }
        public int DungeonMapID { get; set; }
        public int Award_id { get; set; }
        public ResourceListResponse ResourceList { get; set; }
    }
}
