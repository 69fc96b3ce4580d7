/*
 * Reply listing the bag as BagResponse entries; the list is null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerBagResponse : MessageBase
    {
        public List<BagResponse> BagList { get; set; }
    }
}
