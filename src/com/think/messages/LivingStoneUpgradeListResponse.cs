/*
 * Message with one list field of LivingStoneDetailResponse entries at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class LivingStoneUpgradeListResponse : MessageBase
    {
        public List<LivingStoneDetailResponse> LivingStoneUpgradeList { get; set; }
    }
}
