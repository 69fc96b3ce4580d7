/*
 * Contract for caches that keep receivers added by regist and dropped by unregist.
 */
using com.think.data.cache;

namespace com.think.data
{
    /// <summary>
    /// 可登记缓存接收者的管理器。
    /// </summary>
    public interface IManager
    {
        void regist(IUpdater updater);

        void unregist(IUpdater updater);
    }
}
