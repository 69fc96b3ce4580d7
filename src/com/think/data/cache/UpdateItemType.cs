/*
 * Kinds of cache entry, one returned by each IUpdateItem so receivers can branch on it.
 */
namespace com.think.data.cache
{
    public enum UpdateItemType
    {
        General,
        CD_ITEM,
        CDTimeItem,
        TaskItem,
        TaskNotifyItem,
        UT_GOODS_INFO,
        UT_ITEM_INFO
    }
}
