/*
 * Reads the function table once, from the text "function", and answers lookups on it: buttons by
 * Position and entries by Event number. OnFunction turns a function number into a scene load, with
 * recharge handled first. The response setters pass server notices of opened functions to
 * LastFunctionUpdater when the number is in the table.
 */
using System.Collections.Generic;
using com.think.messages;
using LitJson;

namespace com.think.data.function
{
    /// <summary>
    /// 功能表：主界面的功能按钮，以及按功能编号打开对应的场景。
    /// </summary>
    public class FunctionManager
    {
        private FunctionManager() { }

        public static readonly FunctionManager instance = new FunctionManager();

        /// <summary>
        /// 充值
        /// </summary>
        public const int FUNCTION_RECHARGE = 90002;

        public ILastFunctionUpdater LastFunctionUpdater { get; set; }

        private List<FunctionItem> items;
        private List<FunctionItem> Items
        {
            get
            {
                if (items == null)
                {
                    // The list is assigned before loading, so the load runs only once. Missing or
                    // empty text, or a table with null items, leaves an empty list for the rest of
                    // the run.
                    items = new List<FunctionItem>();
                    string text = SceneManager.Instance.versionController.loadText("function");
                    if (!string.IsNullOrEmpty(text))
                    {
                        FunctionItems data = JsonMapper.ToObject<FunctionItems>(text);
                        if (data.items != null)
                        {
                            items = data.items;
                        }
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// 某位置的功能按钮（新的列表，调用者可以修改）
        /// </summary>
        public List<FunctionItem> getFunctions(int position)
        {
            List<FunctionItem> list = new List<FunctionItem>();
            foreach (FunctionItem item in Items)
            {
                if (item.Position == position)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        public FunctionItem getFunction(int id)
        {
            foreach (FunctionItem item in Items)
            {
                // Functions are matched on Event, and the first entry with that number wins.
                if (item.Event == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 打开功能：表里的功能打开它的场景，充值走充值流程；不在表里的编号就是场景编号。
        /// </summary>
        public void OnFunction(int id)
        {
            // This check comes before the table lookup, so 90002 always goes to Recharge even if
            // the table lists it.
            if (id == FUNCTION_RECHARGE)
            {
                SceneManager.Instance.Recharge();
                return;
            }
            FunctionItem item = getFunction(id);
            // Example: a table entry with SceneId 60001 loads scene 60001. A number 12345 that
            // isn't in the table is used as scene 12345, fails the range check and does nothing.
            int sceneId = item == null ? id : item.SceneId;
            // Only scene ids from 50000 up to 89999 are loaded; anything else is ignored without
            // notice.
            if (sceneId >= 50000 && sceneId < 90000)
            {
                SceneManager.Instance.loadScene(sceneId);
            }
        }

        /// <summary>
        /// 服务器通知新开启的功能
        /// </summary>
        public OprationNotifyResponse Response
        {
            set
            {
                FunctionItem item = getFunction(value.Opration_id);
                // The notice is dropped if its number is missing from the table or no updater is
                // set.
                if (item != null && LastFunctionUpdater != null)
                {
                    LastFunctionUpdater.UpdateLastFunction(item);
                }
            }
        }

        public OprationNotifyListResponse Responses
        {
            set
            {
                if (value.NotifyList != null)
                {
                    // Each notice goes through the single setter in list order, so the updater is
                    // called once per notice found in the table, with the last one coming last. A
                    // null NotifyList does nothing.
                    foreach (OprationNotifyResponse response in value.NotifyList)
                    {
                        Response = response;
                    }
                }
            }
        }
    }
}
