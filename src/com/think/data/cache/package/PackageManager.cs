/*
 * Singleton cache of the player's bag, held in piPack as GoodsItem wrappers matched by InstanceID.
 * InitBagList builds a new bag and sends the whole PackageItem as one AddItem notice. The
 * bag-message overloads all pass into UpdateBagResponse, which removes, updates or adds a single
 * entry. UpdateGeneralEquip drops bag entries that a general is now wearing. Receivers are
 * notified over a snapshot of the registration list.
 */
using System.Collections.Generic;
using com.think.data;
using com.think.messages;

namespace com.think.data.cache.package
{
    /// <summary>
    /// 背包缓存：保存服务器发来的背包物品，并通知登记的接收者。
    /// </summary>
    public class PackageManager : IManager
    {
        private PackageManager() { }

        public static readonly PackageManager instance = new PackageManager();

        /// <summary>
        /// 背包的格数
        /// </summary>
        public const int maxPackBoxNum = 100;

        /// <summary>
        /// 已解锁的格数
        /// </summary>
        public static int PlayerBagUnLoackMaxNum = 40;

        /// <summary>
        /// Null until InitBagList or the first UpdateBagResponse creates it. InitBagList replaces
        /// it outright, so a receiver holding the old PackageItem keeps stale contents.
        /// </summary>
        public PackageItem piPack;

        private List<IUpdater> updaters = new List<IUpdater>();

        public void regist(IUpdater updater)
        {
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
            }
        }

        public void unregist(IUpdater updater)
        {
            updaters.Remove(updater);
        }

        public void InitBagList(PlayerBagResponse response)
        {
            // A new bag replaces the old one, and the dropped entries get no RemoveItem notices.
            piPack = new PackageItem();
            if (response.BagList != null)
            {
                foreach (BagResponse bag in response.BagList)
                {
                    piPack.Bags.Add(new GoodsItem(bag));
                }
            }
            // Receivers get the whole bag as a single item with AddItem rather than through
            // UpdateItemList.
            notify(piPack, UpdateType.AddItem);
        }

        public void UpdateBagPackageItem(List<PlayerBagItemUpdateResponse> list)
        {
            if (list == null)
            {
                return;
            }
            foreach (PlayerBagItemUpdateResponse response in list)
            {
                UpdateBagPackageItem(response);
            }
        }

        public void UpdateBagPackageItem(PlayerBagItemUpdateResponse response)
        {
            // A null BagResponse inside the message is ignored by UpdateBagResponse.
            UpdateBagResponse(response.BagResponse);
        }

        public void UpdateItem(BagResponse response)
        {
            UpdateBagResponse(response);
        }

        public void UpdateItemSynthesizeMaterial(ItemSynthesizeMaterialResponse response)
        {
            UpdateBagResponse(response.BagResponse);
        }

        /// <summary>
        /// 数量为0或已穿到武将身上的物品移出背包；已有的更新，没有的加入。
        /// </summary>
        public void UpdateBagResponse(BagResponse response)
        {
            if (response == null)
            {
                return;
            }
            // The bag is created lazily so updates that come before InitBagList still have
            // somewhere to go; its creation sends no notice.
            if (piPack == null)
            {
                piPack = new PackageItem();
            }
            GoodsItem item = find(response.InstanceID);
            // An entry leaves the bag when its count is 0 or less or when it is on a general. For
            // example, Nums 0 removes it, Nums 3 with GeneralID 0 updates or adds it, and Nums 3
            // with GeneralID 9 removes it. A removal for an item not in the bag is ignored.
            if (response.Nums <= 0 || response.GeneralID != 0)
            {
                if (item != null)
                {
                    piPack.Bags.Remove(item);
                    // The wrapper takes the new response before the notice so receivers see the
                    // final count and owner of the removed item.
                    item.Response = response;
                    notify(item, UpdateType.RemoveItem);
                }
            }
            else if (item != null)
            {
                item.Response = response;
                notify(item, UpdateType.UpdateItem);
            }
            else
            {
                item = new GoodsItem(response);
                piPack.Bags.Add(item);
                notify(item, UpdateType.AddItem);
            }
        }

        /// <summary>
        /// 武将身上的装备不在背包里。
        /// </summary>
        public void UpdateGeneralEquip(GeneralResponse response)
        {
            // Nothing happens before a bag exists or when the general wears nothing.
            if (piPack == null || response.EquipmentOnBody == null)
            {
                return;
            }
            foreach (BagResponse equip in response.EquipmentOnBody)
            {
                // Only entries already in the bag are removed; their wrapped response is not
                // refreshed, so the RemoveItem notice carries the old bag data.
                GoodsItem item = find(equip.InstanceID);
                if (item != null)
                {
                    piPack.Bags.Remove(item);
                    notify(item, UpdateType.RemoveItem);
                }
            }
        }

        /// <summary>
        /// Linear scan that returns the first entry with the InstanceID, skipping wrappers whose
        /// Response is null, or returns null when there is no bag.
        /// </summary>
        private GoodsItem find(int instanceId)
        {
            if (piPack == null)
            {
                return null;
            }
            foreach (GoodsItem item in piPack.Bags)
            {
                if (item.Response != null && item.Response.InstanceID == instanceId)
                {
                    return item;
                }
            }
            return null;
        }

        private void notify(IUpdateItem item, UpdateType type)
        {
            // The receivers are copied first so one may unregister during its own callback.
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItem(item, type);
            }
        }
    }
}
