/*
 * Singleton cache of player properties keyed by the Property enum. Values are stored as object, so
 * one property may hold an int, a long or a string depending on the message that set it.
 * SetProperty stores a value and tells the receivers registered for that one property, and Regist
 * can also push the current value right away. UpdateAttribute chooses which form of a server
 * attribute to store, and UpdateAllAttribute loads the core player fields on entering the game.
 * Plain properties hold conquer-map position and animation state, which resetConquerAnimationState
 * clears.
 */
using System;
using System.Collections.Generic;
using com.think.messages;

namespace com.think.data.cache.player
{
    /// <summary>
    /// 玩家属性缓存：保存服务器发来的属性，并通知登记的接收者。
    /// </summary>
    public class PlayerManager
    {
        private PlayerManager()
        {
            // The reset runs in the constructor so ConquerAnimationMapId starts at -1 rather than
            // the default 0.
            resetConquerAnimationState();
        }

        public static readonly PlayerManager instance = new PlayerManager();

        /// <summary>
        /// Holds the last value set for each property; a value's runtime type follows the path that
        /// set it.
        /// </summary>
        private Dictionary<Property, object> properties = new Dictionary<Property, object>();
        /// <summary>
        /// Receivers are kept per property, so a change to one property notifies only the receivers
        /// of that property.
        /// </summary>
        private Dictionary<Property, List<PlayerPropertyUpdater>> updaters = new Dictionary<Property, List<PlayerPropertyUpdater>>();

        #region 征服地图
        public int ConquerCurrentMapId { get; set; }
        public float ConquerCurrentPresent { get; set; }
        public int ConquerCurrentDirection { get; set; }
        public int ConquerAnimationMapId { get; set; }
        public float ConquerAnimationPresentFrom { get; set; }
        public float ConquerAnimationPresentTo { get; set; }
        public int ConquerAnimationDirection { get; set; }

        /// <summary>
        /// 征服动画播放完毕，清除动画状态。
        /// </summary>
        public void resetConquerAnimationState()
        {
            ConquerAnimationMapId = -1;
            ConquerAnimationPresentFrom = 0;
            ConquerAnimationPresentTo = 0;
            ConquerAnimationDirection = 0;
        }
        #endregion

        public int Icon
        {
            // Convert.ToInt32 reads a missing property, which comes back as null, as 0, and
            // accepts int, long or numeric string values; a long outside int range throws
            // OverflowException.
            get { return Convert.ToInt32(GetProperty(Property.icon)); }
        }

        public int PlayerLevel
        {
            get { return Convert.ToInt32(GetProperty(Property.playerLevel)); }
        }

        public int Player_UserId
        {
            get { return Convert.ToInt32(GetProperty(Property.user_id)); }
        }

        public object GetProperty(Property p)
        {
            object value;
            // A missing property gives null rather than an exception.
            if (properties.TryGetValue(p, out value))
            {
                return value;
            }
            return null;
        }

        public void SetProperty(Property p, object value)
        {
            // The value is stored before the receivers run, so a receiver that calls GetProperty
            // sees it. Receivers are called even when the value did not change.
            properties[p] = value;
            List<PlayerPropertyUpdater> list;
            if (updaters.TryGetValue(p, out list))
            {
                // The snapshot lets a receiver unregister itself during the callback.
                PlayerPropertyUpdater[] copy = list.ToArray();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i].UpdatePlayerProperty(p, value);
                }
            }
        }

        /// <summary>
        /// 登记属性接收者；notify为true且属性已有值时立即通知一次。
        /// </summary>
        public void Regist(Property p, PlayerPropertyUpdater updater, bool notify)
        {
            List<PlayerPropertyUpdater> list;
            // The receiver list for a property is created on the first registration.
            if (!updaters.TryGetValue(p, out list))
            {
                list = new List<PlayerPropertyUpdater>();
                updaters.Add(p, list);
            }
            // A duplicate registration is ignored, so each receiver gets one call per change.
            if (!list.Contains(updater))
            {
                list.Add(updater);
            }
            object value;
            // With notify false, or with no value stored yet, the new receiver waits for the next
            // SetProperty.
            if (notify && properties.TryGetValue(p, out value))
            {
                // Only the newly registered receiver is called here, not the others for this
                // property.
                updater.UpdatePlayerProperty(p, value);
            }
        }

        public void Unregist(Property p, PlayerPropertyUpdater updater)
        {
            List<PlayerPropertyUpdater> list;
            if (updaters.TryGetValue(p, out list))
            {
                // An unknown property or a receiver that was never registered is a no-op.
                list.Remove(updater);
            }
        }

        /// <summary>
        /// 单个属性更新：有字符串取字符串，否则有长整数取长整数，否则取整数。
        /// </summary>
        public void UpdateAttribute(int attributeId, long value, long valueLong, string str)
        {
            // The int is cast to Property without checking that it is defined, so unknown ids are
            // stored under their own numeric key.
            Property p = (Property)attributeId;
            // A non-empty string wins, then a nonzero long, then the int. For example, (7, 0,
            // null) stores int 7, (7, 9000000000, "") stores long 9000000000, and (7, 9, "x")
            // stores "x". The int cast keeps only the low 32 bits in an unchecked context, so
            // 3000000000 becomes -1294967296.
            if (!string.IsNullOrEmpty(str))
            {
                SetProperty(p, str);
            }
            else if (valueLong != 0)
            {
                SetProperty(p, valueLong);
            }
            else
            {
                SetProperty(p, (int)value);
            }
        }

        public void UpdateAttribute(UpdatePLayerAttributeListResponse response)
        {
            // A null list is ignored; each entry is applied and announced separately, in list
            // order.
            if (response.AttrList == null)
            {
                return;
            }
            foreach (UpdatePlayerAttributeResponse attribute in response.AttrList)
            {
                UpdateAttribute(attribute.Attribute_id, attribute.Attribute_value, attribute.Attribute_value_long, attribute.Attribute_str);
            }
        }

        /// <summary>
        /// 进入游戏时的玩家数据。
        /// </summary>
        public void UpdateAllAttribute(EnterGameResponse response)
        {
            // Each SetProperty notifies its own receivers, in this order.
            SetProperty(Property.user_id, response.Player.User_id);
            SetProperty(Property.userName, response.Player.UserName);
            SetProperty(Property.playerLevel, response.Player.PlayerLevel);
            SetProperty(Property.vipLvl, response.Player.VipLvl);
            SetProperty(Property.gold, response.Player.Gold);
            SetProperty(Property.clan, response.Player.Clan);
            SetProperty(Property.fight_capacity, response.Player.Fighting_capacity);
            // The map id is a plain property, so setting it sends no notice to any receiver.
            ConquerCurrentMapId = response.Player.Map_id;
        }
    }
}
