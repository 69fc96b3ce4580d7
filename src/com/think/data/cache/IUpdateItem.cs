/*
 * Cache entries implement this so receivers can tell which kind of item a notification carries.
 */
namespace com.think.data.cache
{
    /// <summary>
    /// 缓存里可通知的一项数据。
    /// </summary>
    public interface IUpdateItem
    {
        UpdateItemType GetUpdateItemType();
    }
}
