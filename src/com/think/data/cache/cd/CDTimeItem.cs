/*
 * Wraps one CDTimeResponse as a cache entry tagged CDTimeItem. The response can be replaced in
 * place, so a receiver that holds the item sees later values.
 */
using com.think.messages;

namespace com.think.data.cache.cd
{
    /// <summary>
    /// 缓存里的一条冷却时间。
    /// </summary>
    public class CDTimeItem : IUpdateItem
    {
        public CDTimeItem(CDTimeResponse response)
        {
            Response = response;
        }

        public CDTimeResponse Response { get; set; }

        public UpdateItemType GetUpdateItemType()
        {
            return UpdateItemType.CDTimeItem;
        }
    }
}
