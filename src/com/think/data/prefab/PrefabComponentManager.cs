/*
 * Maps effect prefab ids to Resources paths, using a JSON list loaded on first use. An id without
 * an entry gets a generated entry whose path is the id as text, and that entry is cached, so
 * config lookups never return null. GetPrefabComponent then loads that path through
 * Resources.Load.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Object = UnityEngine.Object;

namespace com.think.data.prefab
{
    /// <summary>
    /// 预制件配置：编号 -> 资源路径和挂载方式。
    /// 数据在 Resources/json/prefabComponent（[{"id":..,"path":"..","keep":..}]）；没有配置的编号用编号本身作路径。
    /// </summary>
    public class PrefabComponentManager
    {
        /// <summary>
        /// 一项预制件配置。Keep：特效挂在哪里（1阵中 2目标 3目标所在列 4目标所在行）。
        /// </summary>
        public class ComponentConfigItem
        {
            public int Id;
            public string Path;
            public byte Keep;
        }

        private PrefabComponentManager() { }

        public static readonly PrefabComponentManager instance = new PrefabComponentManager();

        private Dictionary<int, ComponentConfigItem> items;

        private void load()
        {
            if (items != null)
            {
                return;
            }
            // The dictionary is created before the asset is read, so a missing asset is not
            // retried and every id falls back to its own number.
            items = new Dictionary<int, ComponentConfigItem>();
            TextAsset text = Resources.Load("json/prefabComponent") as TextAsset;
            if (text == null)
            {
                return;
            }
            JsonData data = JsonMapper.ToObject(text.text);
            for (int i = 0; i < data.Count; i++)
            {
                ComponentConfigItem item = new ComponentConfigItem();
                item.Id = (int)data[i]["id"];
                item.Path = (string)data[i]["path"];
                item.Keep = (byte)(int)data[i]["keep"];
                // If an id is repeated, the last entry in the file is kept.
                items[item.Id] = item;
            }
        }

        public ComponentConfigItem GetPrefabComponentConfig(int id)
        {
            load();
            ComponentConfigItem item;
            if (!items.TryGetValue(id, out item))
            {
                // Example: id 1203 with no entry yields Path "1203" and Keep 0. It is stored, so
                // the next call returns the same object.
                item = new ComponentConfigItem();
                item.Id = id;
                item.Path = Convert.ToString(id);
                items[id] = item;
            }
            return item;
        }

        /// <summary>
        /// 加载编号对应的预制件。
        /// </summary>
        public Object GetPrefabComponent(int id)
        {
            return Resources.Load(GetPrefabComponentConfig(id).Path);
        }
    }
}
