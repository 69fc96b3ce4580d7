/*
 * Singleton cache of the player's generals, kept as GeneralResponse objects in a list and found by
 * General_id through linear scans. InitGeneralList replaces the whole list and sends receivers
 * fresh GeneralItem wrappers. AddGeneral, RemoveGeneral and the UpdateGeneral overloads change one
 * general and send one new wrapper each. Attribute updates turn an attribute id byte into a
 * GeneralAttributeType name and then, by reflection, into the GeneralResponse property with that
 * name, ignoring case. The single-attribute response sends cell through updateGeneralCell instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.think.messages;

namespace com.think.data.cache.general
{
    /// <summary>
    /// 玩家武将缓存：保存服务器发来的武将，并通知登记的接收者。
    /// </summary>
    public class GeneralManager
    {
        private GeneralManager() { }

        public static readonly GeneralManager instance = new GeneralManager();

        /// <summary>
        /// Holds the same response objects it was given, so changes a caller makes to one of them
        /// show up in the cache without any notice.
        /// </summary>
        private List<GeneralResponse> generalList = new List<GeneralResponse>();
        private List<IUpdater> updaters = new List<IUpdater>();
        /// <summary>
        /// One shared mutable object; the property below returns it directly, not a copy.
        /// </summary>
        private SixSecGeneralList sixSecGeneralList = new SixSecGeneralList();

        /// <summary>
        /// 全部武将的副本（RecruitListViewScript 从中删去已标记的）。
        /// </summary>
        public List<GeneralResponse> GeneralList
        {
            // Each call builds a new list, so removing from it leaves the cache alone, but the
            // elements are the cached objects themselves.
            get { return new List<GeneralResponse>(generalList); }
        }

        /// <summary>
        /// 新手指引中六秒猜拳相关的指引编号。
        /// </summary>
        public SixSecGeneralList SixSecGeneralList
        {
            get { return sixSecGeneralList; }
        }

        public void regist(IUpdater updater)
        {
            // Null and duplicate registrations are ignored, so each receiver is notified at most
            // once per change.
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
            }
        }

        public void unregist(IUpdater updater)
        {
            updaters.Remove(updater);
        }

        public void InitGeneralList(GeneralListResponse response)
        {
            generalList = new List<GeneralResponse>();
            // A null GeneralList leaves the cache empty, and receivers still get an empty list.
            if (response.GeneralList != null)
            {
                generalList.AddRange(response.GeneralList);
            }
            List<IUpdateItem> items = new List<IUpdateItem>();
            foreach (GeneralItem item in AllGeneralList())
            {
                items.Add(item);
            }
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItemList(items);
            }
        }

        /// <summary>
        /// Wraps each cached general in a new GeneralItem on every call; the wrappers are not
        /// stored.
        /// </summary>
        public List<GeneralItem> AllGeneralList()
        {
            List<GeneralItem> items = new List<GeneralItem>();
            for (int i = 0; i < generalList.Count; i++)
            {
                items.Add(new GeneralItem(generalList[i]));
            }
            return items;
        }

        public int GeneralSum()
        {
            return generalList.Count;
        }

        /// <summary>
        /// Returns the first general with the id, or null; the id is not kept unique because
        /// AddGeneral doesn't check it.
        /// </summary>
        public GeneralResponse GetGeneralById(int generalId)
        {
            for (int i = 0; i < generalList.Count; i++)
            {
                if (generalList[i].General_id == generalId)
                {
                    return generalList[i];
                }
            }
            return null;
        }

        public void AddGeneral(GeneralResponse general)
        {
            if (general == null)
            {
                return;
            }
            // Adding a general whose id is already cached stores a second entry, and lookups keep
            // returning the first.
            generalList.Add(general);
            notify(general, UpdateType.Add);
        }

        public void RemoveGeneral(int generalId)
        {
            GeneralResponse general = GetGeneralById(generalId);
            if (general != null)
            {
                // Only the first entry with the id is removed; an unknown id changes nothing and
                // sends no notice.
                generalList.Remove(general);
                notify(general, UpdateType.Delete);
            }
        }

        /// <summary>
        /// 用新数据替换同编号的武将。
        /// </summary>
        public void UpdateGeneral(GeneralResponse general)
        {
            if (general == null)
            {
                return;
            }
            // A match is replaced at its list position and announced as ChangeItem; with no match
            // the general is appended through AddGeneral and announced as Add.
            for (int i = 0; i < generalList.Count; i++)
            {
                if (generalList[i].General_id == general.General_id)
                {
                    generalList[i] = general;
                    notify(general, UpdateType.ChangeItem);
                    return;
                }
            }
            AddGeneral(general);
        }

        /// <summary>
        /// 武将上阵（cell 0-8）或下阵（255）。
        /// </summary>
        public void updateGeneralCell(int generalId, int cell)
        {
            GeneralResponse general = GetGeneralById(generalId);
            if (general != null)
            {
                // The byte cast wraps values outside 0-255 in the default unchecked context, so
                // 256 is stored as 0. An unknown id sends no notice.
                general.Cell = (byte)cell;
                notify(general, UpdateType.ChangeItem);
            }
        }

        /// <summary>
        /// 单个武将属性变化：阵位，或与属性同名的武将字段。
        /// </summary>
        public void UpdateGeneral(UpdateGeneralAttributeResponse response)
        {
            // Cell is checked first and handled by updateGeneralCell; every other attribute id
            // falls through to the reflection path.
            if (response.Attribute_id == (byte)GeneralAttributeType.cell)
            {
                updateGeneralCell(response.General_id, response.Attribute_value);
                return;
            }
            setAttribute(response.General_id, response.Attribute_id, response.Attribute_value);
        }

        public void UpdateGeneral(UpdateGeneralPropertyResponse response)
        {
            if (response.AttributeMap == null)
            {
                return;
            }
            // Each key is applied and announced on its own, so a map with three entries sends
            // three ChangeItem notices.
            foreach (KeyValuePair<byte, int> pair in response.AttributeMap)
            {
                setAttribute(response.General_id, pair.Key, pair.Value);
            }
        }

        public void UpdateGeneral(UpdateGeneralPropertyListResponse response)
        {
            if (response.PropertyList == null)
            {
                return;
            }
            foreach (UpdateGeneralPropertyResponse property in response.PropertyList)
            {
                UpdateGeneral(property);
            }
        }

        public GeneralAttributeType GetGeneralAttributeType(byte attributeId)
        {
            // A plain cast with no range check, so a byte with no matching member still becomes a
            // GeneralAttributeType whose name is just the number, such as "42".
            return (GeneralAttributeType)attributeId;
        }

        /// <summary>
        /// 武将与属性同名的字段值，没有时为 0。
        /// </summary>
        public object GetGeneralAttributeByAttributeId(GeneralResponse general, GeneralAttributeType type)
        {
            // When the general is null or no property has the attribute's name, a boxed int 0 is
            // returned, not null.
            PropertyInfo property = attributeProperty(type);
            if (general == null || property == null)
            {
                return 0;
            }
            return property.GetValue(general, null);
        }

        private PropertyInfo attributeProperty(GeneralAttributeType type)
        {
            // The lookup ignores case, so a member named abc would match a public instance
            // property Abc. A numeric name from an undefined value matches nothing and gives null.
            return typeof(GeneralResponse).GetProperty(type.ToString(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private void setAttribute(int generalId, byte attributeId, int value)
        {
            // Unknown general ids are dropped without any notice.
            GeneralResponse general = GetGeneralById(generalId);
            if (general == null)
            {
                return;
            }
            PropertyInfo property = attributeProperty(GetGeneralAttributeType(attributeId));
            if (property != null)
            {
                // Convert.ChangeType converts the int to the property's type; a value that doesn't
                // fit, such as 300 for a byte property, throws OverflowException.
                property.SetValue(general, Convert.ChangeType(value, property.PropertyType), null);
            }
            // The notice is sent even when no property matched, so receivers may get ChangeItem
            // for a general whose data did not change.
            notify(general, UpdateType.ChangeItem);
        }

        private void notify(GeneralResponse general, UpdateType type)
        {
            // A new wrapper is built once per notice, and every receiver gets that same wrapper.
            GeneralItem item = new GeneralItem(general);
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItem(item, type);
            }
        }
    }
}
