/*
 * Message with one list field of LivingStoneShopItemResponse entries at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class LivingStoneShopResponse : MessageBase
    {
        public List<LivingStoneShopItemResponse> LivingStoneShopList { get; set; }
    }
}
