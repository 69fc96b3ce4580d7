/*
 * Train list reply with an int Type and a list of PlayerTrainResponse entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerTrainListResponse : MessageBase
    {
        public int Type { get; set; }
        public List<PlayerTrainResponse> TrainList { get; set; }
    }
}
