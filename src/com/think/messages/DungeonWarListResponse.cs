/*
 * Holds a List of DungeonWarResponse items in ListDungeonWar, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class DungeonWarListResponse : MessageBase
    {
        public List<DungeonWarResponse> ListDungeonWar { get; set; }
    }
}
