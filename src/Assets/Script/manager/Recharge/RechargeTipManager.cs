using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.IO;

namespace Assets.Script.manager.Recharge
{
    /// <summary>
    /// 充值tips的item
    /// </summary>
    public class RechargeTipItem
    {
        /// <summary>
        /// item的id
        /// </summary>
        public int id { set; get; }
        /// <summary>
        /// tips的内容
        /// </summary>
        public string content { set; get; }
    }


    /// <summary>
    /// 充值tips的里的items
    /// </summary>
    public class RechargeTipItems
    {
        /// <summary>
        /// 版本信息
        /// </summary>
        public string version { get; set; }


        /// <summary>
        /// tips列表
        /// </summary>
        public List<RechargeTipItem> items { get; set; }
    }


    public class RechargeTipManager
    {

        private List<RechargeTipItem> items;
        private RechargeTipItems mItems;

        private RechargeTipManager()
        {

        }

        /// <summary>
        /// 实例化自己
        /// </summary>
        public static readonly RechargeTipManager instance = new RechargeTipManager(); 

        /// <summary>
        /// get充值tips的集合
        /// </summary>
        public List<RechargeTipItem> Items
        {
            // The list is loaded once. After a successful parse mItems is non-null, and later
            // calls return the cached list. Null or empty text leaves mItems null, so this returns
            // null and the next call reads the text again.
            get
            {
                if (mItems == null)
                {
                    string itemsString = SceneManager.Instance.versionController.loadText("rechargeTip");

                    if (!string.IsNullOrEmpty(itemsString))
                    {
                        mItems = LitJson.JsonMapper.ToObject<RechargeTipItems>(itemsString);

                        // items is assigned only here, so it stays null until a load succeeds.
                        items = mItems.items;
                    }
                }

                return items;
            }
        }  

       public void createTestData(){
           // This local hides the mItems field, so the cached list is left untouched.
           RechargeTipItems mItems = new RechargeTipItems();
           List<RechargeTipItem> mItem = new List<RechargeTipItem>();
           
           RechargeTipItem item1 =new RechargeTipItem();

           item1.id = 1;
           item1.content = "content";

           mItem.Add(item1);
           RechargeTipItem item2 = new RechargeTipItem();
           item2.id = 2;
           item2.content = "content";
           mItem.Add(item2);
           RechargeTipItem item3 = new RechargeTipItem();
           item3.id = 3;
           item3.content = "content";
           mItem.Add(item3);
           mItems.version = "0.0.0";
           mItems.items = mItem;

          
       
           writeJson(Application.dataPath + "/Resources/json/rechargeTip.txt", mItems);

       }


       public static void writeJson(string path, object o)
       {
           string json = JsonMapper.ToJson(o);

           if (File.Exists(path))
           {
               File.Delete(path);
           }

           // The directory in path must already exist, or CreateText throws. The using block
           // closes the writer, which flushes the JSON to disk.
           using (StreamWriter sw = File.CreateText(path))
           {
               sw.Write(json);
           }
       }



    }
}
