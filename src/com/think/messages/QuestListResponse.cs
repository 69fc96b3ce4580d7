/*
 * Reply that lists quests as QuestResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class QuestListResponse : MessageBase
    {
        public List<QuestResponse> QuestList { get; set; }
    }
}
