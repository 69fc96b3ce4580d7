/*
 * Singleton cache of cooldown timers, each wrapped in a CDTimeItem and matched by id and type
 * together. InitCdTimeList replaces the whole set and hands receivers the full list.
 * UpdateCDTimeResponse and UpdateCDTime add or replace single entries, RemoveCDTimeById drops
 * entries, and each call to OnUpdate counts every positive timer down by one. Each single change
 * is sent to the registered IUpdater receivers through notify, which loops over a snapshot array,
 * so a receiver may register or unregister during a callback without breaking the loop.
 */
using System.Collections.Generic;
using com.think.data;
using com.think.messages;

namespace com.think.data.cache.cd
{
    /// <summary>
    /// 冷却时间缓存：保存服务器发来的冷却时间，每秒倒数，并通知登记的接收者。
    /// </summary>
    public class CDTimeManager : IManager, ISecondUpdate
    {
        /// <summary>
        /// With a private constructor, the static instance below is the only object of this class.
        /// </summary>
        private CDTimeManager() { }

        public static readonly CDTimeManager instance = new CDTimeManager();

        /// <summary>
        /// Kept in insertion order, so each lookup below returns the first matching entry.
        /// </summary>
        private List<CDTimeItem> items = new List<CDTimeItem>();
        private List<IUpdater> updaters = new List<IUpdater>();

        public void regist(IUpdater updater)
        {
            // Null is rejected and a receiver already present is not added again, so a receiver
            // registered twice is still notified only once per change.
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
            }
        }

        public void unregist(IUpdater updater)
        {
            // Removing a receiver that was never registered, or null, does nothing.
            updaters.Remove(updater);
        }

        public void InitCdTimeList(CDTimeListResponse response)
        {
            // The list is cleared first, so old timers are dropped even when the new list is null.
            items.Clear();
            // A null CdTimeList leaves the cache empty, and receivers are still sent the empty
            // list.
            if (response.CdTimeList != null)
            {
                foreach (CDTimeResponse cd in response.CdTimeList)
                {
                    items.Add(new CDTimeItem(cd));
                }
            }
            // The items are copied into a List<IUpdateItem> because a List<CDTimeItem> cannot be
            // passed where List<IUpdateItem> is expected.
            List<IUpdateItem> list = new List<IUpdateItem>();
            foreach (CDTimeItem item in items)
            {
                list.Add(item);
            }
            // The snapshot lets a receiver change the registration list from inside
            // UpdateItemList.
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItemList(list);
            }
        }

        /// <summary>
        /// 同id同类型的冷却时间被替换，否则加入。
        /// </summary>
        public void UpdateCDTimeResponse(CDTimeResponse response)
        {
            if (response == null)
            {
                return;
            }
            // A match needs both id and type: with an entry (id 5, type 2), a response (5, 3) adds
            // a second entry, while (5, 2) replaces the first.
            CDTimeItem item = find(response.Id, response.Type);
            if (item == null)
            {
                item = new CDTimeItem(response);
                items.Add(item);
                notify(item, UpdateType.Add);
            }
            else
            {
                // The existing wrapper is kept and only its Response is swapped, so receivers that
                // hold the item object see the new data.
                item.Response = response;
                notify(item, UpdateType.Update);
            }
        }

        public void UpdateCDTime(byte type, int cdTime)
        {
            // This takes the first entry of this type whatever its id; if there is none, a new
            // response with only Type and CdTime set is created.
            CDTimeResponse response = GetCDTimeResponseByType(type);
            if (response == null)
            {
                response = new CDTimeResponse();
                response.Type = type;
            }
            // When an entry exists, its response object is changed in place before the update
            // call, which then finds the same item and sends Update.
            response.CdTime = cdTime;
            UpdateCDTimeResponse(response);
        }

        /// <summary>
        /// This matches on id alone and returns the first entry with that id, whatever its type.
        /// </summary>
        public CDTimeResponse GetCDTimeResonseById(int id)
        {
            foreach (CDTimeItem item in items)
            {
                if (item.Response.Id == id)
                {
                    return item.Response;
                }
            }
            return null;
        }

        public CDTimeResponse GetCDTimeResonseById(int id, byte type)
        {
            CDTimeItem item = find(id, type);
            return item == null ? null : item.Response;
        }

        /// <summary>
        /// Returns the first entry of the type; if several ids share a type, the others are not
        /// reachable through this method.
        /// </summary>
        public CDTimeResponse GetCDTimeResponseByType(byte type)
        {
            foreach (CDTimeItem item in items)
            {
                if (item.Response.Type == type)
                {
                    return item.Response;
                }
            }
            return null;
        }

        public void RemoveCDTimeById(int id)
        {
            // The loop runs backwards so RemoveAt doesn't skip entries. Every entry with the id is
            // removed whatever its type: from [(7,1),(3,1),(7,2)], (7,2) is removed first, then
            // (7,1), each with its own Delete notice.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (items[i].Response.Id == id)
                {
                    CDTimeItem item = items[i];
                    items.RemoveAt(i);
                    notify(item, UpdateType.Delete);
                }
            }
        }

        /// <summary>
        /// 每秒倒数一次，变化的冷却时间通知接收者。
        /// </summary>
        public void OnUpdate()
        {
            // The loop runs over a snapshot, so a receiver that adds or removes timers during
            // notify doesn't disturb the countdown.
            CDTimeItem[] copy = items.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                // Timers at zero or below are neither changed nor reported. For example, CdTime 2
                // becomes 1, then 0, and after that it sends no further notices; the entry stays
                // cached at 0.
                if (copy[i].Response.CdTime > 0)
                {
                    copy[i].Response.CdTime--;
                    notify(copy[i], UpdateType.Update);
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first entry matching both id and type, or null.
        /// </summary>
        private CDTimeItem find(int id, byte type)
        {
            foreach (CDTimeItem item in items)
            {
                if (item.Response.Id == id && item.Response.Type == type)
                {
                    return item;
                }
            }
            return null;
        }

        private void notify(CDTimeItem item, UpdateType type)
        {
            // Receivers are copied first so the loop is unaffected if one unregisters during its
            // callback.
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItem(item, type);
            }
        }
    }
}
