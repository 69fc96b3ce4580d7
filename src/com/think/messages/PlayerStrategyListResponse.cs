/*
 * Lists PlayerStrategyResponse entries, each holding one strategy id.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerStrategyListResponse : MessageBase
    {
        public List<PlayerStrategyResponse> ListStrategy { get; set; }
    }
}
