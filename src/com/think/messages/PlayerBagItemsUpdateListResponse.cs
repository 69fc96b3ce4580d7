/*
 * Batches several PlayerBagItemUpdateResponse entries into a single list.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerBagItemsUpdateListResponse : MessageBase
    {
        public List<PlayerBagItemUpdateResponse> ItemsList { get; set; }
    }
}
