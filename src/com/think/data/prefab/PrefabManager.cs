/*
 * Loads the scene table from Resources on the first lookup and indexes the ConfigItem entries by
 * Id. Unlike the prefab component table there is no fallback, so unknown ids give null.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.think.data.prefab
{
    /// <summary>
    /// 场景配置管理：场景编号 -> 预制件路径和切换规则。
    /// 数据在 Resources/json/scene（[{"Id":..,"Path":"..","Keep":..,"Level":..,"Children":[..]}]）。
    /// </summary>
    public class PrefabManager
    {
        private PrefabManager() { }

        public static readonly PrefabManager instance = new PrefabManager();

        private Dictionary<int, ConfigItem> items;

        private void load()
        {
            if (items != null)
            {
                return;
            }
            // This is set before reading, so a missing asset leaves an empty table for the whole
            // run instead of being retried.
            items = new Dictionary<int, ConfigItem>();
            TextAsset text = Resources.Load("json/scene") as TextAsset;
            if (text == null)
            {
                return;
            }
            List<ConfigItem> list = JsonMapper.ToObject<List<ConfigItem>>(text.text);
            foreach (ConfigItem item in list)
            {
                // If entries share an Id, the last one in the file wins.
                items[item.Id] = item;
            }
        }

        /// <summary>
        /// 场景编号对应的配置，没有配置时返回 null
        /// </summary>
        public ConfigItem GetSceneConfigItem(int id)
        {
            load();
            ConfigItem item;
            if (items.TryGetValue(id, out item))
            {
                return item;
            }
            return null;
        }
    }
}
