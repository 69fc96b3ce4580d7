/*
 * Keeps the mixed-rule entries, each an id with a title and content, and looks them up by id. The
 * entries are read lazily from the version controller's "mixedRule" text. A test helper can write
 * a one-entry JSON file in the same shape.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using LitJson;
using com.think;
using com.think.net;
using Thrift.Protocol;


namespace com.think.data.MixedRule
{
    /// <summary>
    /// 综合规则管理器，数据导入和读取
    /// </summary>
    public class MixedRuleManager
    {
        private MixedRuleManager() { }

        public static readonly MixedRuleManager instance = new MixedRuleManager();

        private List<MixedItem> items;
        private MixedItems mItems;
        public List<MixedItem> Items
        {
            get
            {
                // mItems, not items, guards the load. An empty or missing text is therefore
                // requested again on every access, and Items returns null until one loads.
                if (mItems == null)
                {
                    string version = SceneManager.Instance.versionController.loadText("mixedRule");
                    if (!System.String.IsNullOrEmpty(version))
                    {
                        mItems = JsonMapper.ToObject<MixedItems>(version);
                        items = mItems.items;
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// 通过id获取对呀content的字符串信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public String GetContentById(int id)
        {
            // Linear scan: the first entry with a matching id wins, and null means no entry
            // matched.
            foreach (var t in Items)
            {
                if (t.id == id)
                    return t.content;
            }
            return null;
        }

        /// <summary>
        /// 创建测试数据
        /// </summary>
        public void createTestData()
        {
            MixedItems obj = new MixedItems();
            obj.version = "0.0.0";
            List<MixedItem> items = new List<MixedItem>();
            var t = new MixedItem();
            t.id = 10000;
            t.title = "title";
            t.content = "content";
            items.Add(t);
            obj.items = items;
            // Writes under the project's Resources/json folder, replacing any file already there.
            writeJson(Application.dataPath + "/Resources/json/mixedRule.txt", obj);
        }

        /// <summary>
        /// 写入json文件
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <param name="o">要写入的对象</param>
        public static void writeJson(String path, object o)
        {
            string jsonString = JsonMapper.ToJson(o);//把数据转换为JSon字符串

            // Any existing file is removed first, so the new JSON fully replaces it.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            using (var sw = File.CreateText(path))
            {
                sw.Write(jsonString);
            }
        }
    }
}
