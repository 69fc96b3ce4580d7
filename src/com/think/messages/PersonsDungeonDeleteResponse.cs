/*
 * Reply naming one dungeon instance by its Dungeon_instance_id.
 */
namespace com.think.messages
{
    public class PersonsDungeonDeleteResponse : MessageBase
    {
        public int Dungeon_instance_id { get; set; }
    }
}
