/*
 * Cache entry for a whole bag, tagged UT_ITEM_INFO: an owner id and its GoodsItem list. The
 * constructor sets the list to an empty one, so Bags is never null unless it is reassigned.
 */
using System.Collections.Generic;

namespace com.think.data.cache.package
{
    /// <summary>
    /// 一个背包：主人和其中的物品。
    /// </summary>
    public class PackageItem : IUpdateItem
    {
        public PackageItem()
        {
            Bags = new List<GoodsItem>();
        }

        /// <summary>
        /// 背包主人，0 为玩家自己的背包
        /// </summary>
        public int OwnerUserID { get; set; }

        public List<GoodsItem> Bags { get; set; }

        public UpdateItemType GetUpdateItemType()
        {
            return UpdateItemType.UT_ITEM_INFO;
        }
    }
}
