/*
 * Cache entry wrapping one BagResponse, tagged UT_GOODS_INFO. PackageManager swaps the wrapped
 * response in place when that slot changes, so one wrapper object follows the slot.
 */
using com.think.messages;

namespace com.think.data.cache.package
{
    /// <summary>
    /// 背包里的一格物品。
    /// </summary>
    public class GoodsItem : IUpdateItem
    {
        public GoodsItem(BagResponse response)
        {
            Response = response;
        }

        public BagResponse Response { get; set; }

        public UpdateItemType GetUpdateItemType()
        {
            return UpdateItemType.UT_GOODS_INFO;
        }
    }
}
