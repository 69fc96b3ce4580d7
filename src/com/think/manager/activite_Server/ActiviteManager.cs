/*
 * Caches hint items from the server, one per response Id, and passes each change to the registered
 * updaters whose level threshold the item meets. Setting Response adds a new item or replaces the
 * response of an existing one and reports Add; RemoveSkipHintItem reports Del. All of it runs on
 * the caller's thread without locking.
 */
using System.Collections.Generic;
using com.think.messages;

namespace com.think.manager.activite_Server
{
    /// <summary>
    /// 活动提示缓存：保存服务器发来的提示，并通知登记的接收者。
    /// </summary>
    public class ActiviteManager
    {
        private ActiviteManager() { }

        public static readonly ActiviteManager instance = new ActiviteManager();

        private List<SkipHintItem> items = new List<SkipHintItem>();
        private List<IActiviteUpdater> updaters = new List<IActiviteUpdater>();

        /// <summary>
        /// 登记接收者；sendCached 为 true 时先把已有的提示发给它。
        /// </summary>
        public void regist(IActiviteUpdater updater, bool sendCached)
        {
            // Null and repeat registrations are ignored, so an updater hears each change once.
            if (updater == null || updaters.Contains(updater))
            {
                return;
            }
            updaters.Add(updater);
            if (sendCached)
            {
                foreach (SkipHintItem item in items)
                {
                    // Cached items pass the same level filter as new ones.
                    send(updater, item, ActiviteType.Add);
                }
            }
        }

        public void unregist(IActiviteUpdater updater)
        {
            updaters.Remove(updater);
        }

        public SkipHintResponse Response
        {
            set
            {
                // An Id already cached is updated in place on the same item object and reported
                // again as Add.
                SkipHintItem item = find(value.Id);
                if (item == null)
                {
                    item = new SkipHintItem(value);
                    items.Add(item);
                }
                else
                {
                    item.Response = value;
                }
                notify(item, ActiviteType.Add);
            }
        }

        public void RemoveSkipHintItem(int id)
        {
            SkipHintItem item = find(id);
            if (item != null)
            {
                items.Remove(item);
                notify(item, ActiviteType.Del);
            }
        }

        /// <summary>
        /// 换角色时清空
        /// </summary>
        public void clear()
        {
            // Updaters are not notified and stay registered.
            items.Clear();
        }

        private SkipHintItem find(int id)
        {
            foreach (SkipHintItem item in items)
            {
                // Linear search; the first item with a matching Id is returned.
                if (item.Response.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        private void notify(SkipHintItem item, ActiviteType type)
        {
            // Iterates a copy so an updater may register or unregister during its callback without
            // breaking the loop.
            IActiviteUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                send(copy[i], item, type);
            }
        }

        private void send(IActiviteUpdater updater, SkipHintItem item, ActiviteType type)
        {
            // An item reaches an updater only when its Level is at least the updater's threshold;
            // with a threshold of 2, levels 2 and 3 arrive but 1 does not.
            if (item.Response.Level >= updater.GetActiviteLevel())
            {
                updater.UpdateActiviteUpdate(item, type);
            }
        }
    }
}
