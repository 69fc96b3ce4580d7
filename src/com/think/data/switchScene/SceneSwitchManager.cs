/*
 * Loads the scene switch table from Resources on the first lookup and keeps the SceneItem entries
 * by Id for the rest of the run. Ids with no entry give null.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace com.think.data.switchScene
{
    /// <summary>
    /// 场景切换配置：场景编号 -> 标题、帮助和导航栏。
    /// 数据在 Resources/json/sceneSwitch（[{"Id":..,"Title":"..","Help":"..","IsHelp":..,"NaviPaneItems":[..]}]）。
    /// </summary>
    public class SceneSwitchManager
    {
        private SceneSwitchManager() { }

        public static readonly SceneSwitchManager instance = new SceneSwitchManager();

        private Dictionary<int, SceneItem> items;

        private void load()
        {
            if (items != null)
            {
                return;
            }
            // This is created before the asset is read, so a missing asset is never retried and
            // every lookup then returns null.
            items = new Dictionary<int, SceneItem>();
            TextAsset text = Resources.Load("json/sceneSwitch") as TextAsset;
            if (text == null)
            {
                return;
            }
            List<SceneItem> list = JsonMapper.ToObject<List<SceneItem>>(text.text);
            foreach (SceneItem item in list)
            {
                // If two entries share an Id, the later one replaces the earlier one.
                items[item.Id] = item;
            }
        }

        /// <summary>
        /// 场景编号对应的配置，没有配置时返回 null
        /// </summary>
        public SceneItem GetSceneItem(int id)
        {
            load();
            SceneItem item;
            if (items.TryGetValue(id, out item))
            {
                return item;
            }
            return null;
        }
    }
}
