/*
 * Dungeon list reply with an Is_activity flag and a list of PersonsDungeonResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PersonsDungeonListResponse : MessageBase
    {
        public bool Is_activity { get; set; }
        public List<PersonsDungeonResponse> ListPersonsDungeon { get; set; }
    }
}
