/*
 * Update pairing a dungeon instance id with an int Number value.
 */
namespace com.think.messages
{
    public class PersonsDungeonUpdateNumberResponse : MessageBase
    {
        public int Dungeon_instance_id { get; set; }
        public int Number { get; set; }
    }
}
