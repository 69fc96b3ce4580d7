/*
 * Holds a CurrentDungeonId and a List of DungeonModelResponse entries; the list reads null until
 * assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class DungeonMapResponse : MessageBase
    {
        public int CurrentDungeonId { get; set; }
        public List<DungeonModelResponse> DungeonModelResponseList { get; set; }
    }
}
