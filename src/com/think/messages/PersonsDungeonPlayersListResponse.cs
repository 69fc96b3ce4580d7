/*
 * Player list for one dungeon instance, given by dungeon and instance ids, with a user id beside
 * the player entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PersonsDungeonPlayersListResponse : MessageBase
    {
        public int Dungeon_id { get; set; }
        public int Dungeon_instance_id { get; set; }
        public List<PersonsDungeonPlayersResponse> ListPlayer { get; set; }
        public int User_id { get; set; }
    }
}
