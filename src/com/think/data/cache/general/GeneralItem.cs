/*
 * Cache entry wrapping one GeneralResponse, tagged General. GeneralManager builds a fresh wrapper
 * for each notification, so two notices about one general carry different wrapper objects.
 */
using com.think.messages;

namespace com.think.data.cache.general
{
    /// <summary>
    /// 武将缓存的一项。
    /// </summary>
    public class GeneralItem : IUpdateItem
    {
        public GeneralItem(GeneralResponse response)
        {
            Response = response;
        }

        public GeneralResponse Response { get; set; }

        public UpdateItemType GetUpdateItemType()
        {
            return UpdateItemType.General;
        }
    }
}
