/*
 * Message whose only field, id 1, is a list of MiningFightLogResponse.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class MiningLogsResponse : MessageBase
    {
        public List<MiningFightLogResponse> Logs { get; set; }
    }
}
