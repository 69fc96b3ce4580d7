/*
 * One dungeon player entry with a user id, a name and a level.
 */
namespace com.think.messages
{
    public class PersonsDungeonPlayersResponse : MessageBase
    {
        public int Level { get; set; }
        public int User_id { get; set; }
        public string User_name { get; set; }
    }
}
