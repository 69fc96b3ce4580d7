/*
 * Living stone reply with two lists, one of stones on the body and one of stones in the bag, plus
 * DirectAdd and PercentAdd ints.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerLivingStoneBagResponse : MessageBase
    {
        public int DirectAdd { get; set; }
        public List<LivingStoneOnBodyDetailResponse> LivingStoneOnBody { get; set; }
        public int PercentAdd { get; set; }
        public List<LivingStoneBagResponse> PlayerLivingStoneBag { get; set; }
    }
}
