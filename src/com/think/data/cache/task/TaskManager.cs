/*
 * Keeps the server's quest list as TaskItem objects and tells every registered IUpdater about each
 * change. A full QuestListResponse replaces the cache and goes out as one list. Single quest and
 * progress messages edit one entry found by QuestID and go out as Add or Update. The current-quest
 * notification is stored separately and goes out as Delete, including to any updater that
 * registers later.
 */
using System.Collections.Generic;
using com.think.messages;

namespace com.think.data.cache.task
{
    /// <summary>
    /// 任务缓存：保存服务器发来的任务，并通知登记的接收者。
    /// </summary>
    public class TaskManager
    {
        private TaskManager() { }

        public static readonly TaskManager instance = new TaskManager();

        /// <summary>
        /// 活动任务的类型
        /// </summary>
        public const byte TASK_Activity = 3;

        /// <summary>
        /// 任务界面打开时选中的页
        /// </summary>
        public byte navipaneIndex;

        private List<TaskItem> items = new List<TaskItem>();
        private List<IUpdater> updaters = new List<IUpdater>();
        private TaskNotifyItem notifyItem;

        public void regist(IUpdater updater)
        {
            // Null and already-registered updaters are ignored, so registering twice never doubles
            // the callbacks.
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
                // Only the newcomer gets the stored notification here, because earlier updaters
                // already received it when it was set.
                if (notifyItem != null)
                {
                    updater.UpdateItem(notifyItem, UpdateType.Delete);
                }
            }
        }

        public void unregist(IUpdater updater)
        {
            updaters.Remove(updater);
        }

        public QuestListResponse Response
        {
            set
            {
                // A null QuestList leaves the cache empty, and receivers then get an empty list.
                items.Clear();
                if (value.QuestList != null)
                {
                    foreach (QuestResponse quest in value.QuestList)
                    {
                        items.Add(new TaskItem(quest));
                    }
                }
                List<IUpdateItem> list = new List<IUpdateItem>();
                foreach (TaskItem item in items)
                {
                    list.Add(item);
                }
                // ToArray takes a snapshot, so a receiver that calls regist or unregist inside its
                // callback doesn't alter the collection being looped over.
                IUpdater[] copy = updaters.ToArray();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i].UpdateItemList(list);
                }
            }
        }

        /// <summary>
        /// 主界面的当前任务；接收者以 UpdateType.Delete 收到它（旧的提示被替换）。
        /// </summary>
        public QuestNotifyResponse NotifyResponse
        {
            set
            {
                notifyItem = new TaskNotifyItem(value);
                notify(notifyItem, UpdateType.Delete);
            }
        }

        public void UpdateQuest(QuestResponse response)
        {
            // An unknown QuestID is appended and sent as Add. A known one keeps its TaskItem
            // object, gets the new message and is sent as Update.
            TaskItem item = find(response.QuestID);
            if (item == null)
            {
                item = new TaskItem(response);
                items.Add(item);
                notify(item, UpdateType.Add);
            }
            else
            {
                item.Response = response;
                notify(item, UpdateType.Update);
            }
        }

        public void UpdateQuestInfo(QuestProgressResponse response)
        {
            TaskItem item = find(response.QuestID);
            if (item != null)
            {
                // Only QuestState is copied into the cached message. Progress for a quest that
                // isn't in the cache is dropped without any notification.
                item.Response.QuestState = response.QuestState;
                notify(item, UpdateType.Update);
            }
        }

        public List<IUpdateItem> findTaskListByType(byte type)
        {
            List<IUpdateItem> list = new List<IUpdateItem>();
            foreach (TaskItem item in items)
            {
                // For example, type 3 (TASK_Activity) gives the activity quests. Each call builds
                // a new list, which is empty when nothing matches.
                if (item.Response.QuestType == type)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        private TaskItem find(int questId)
        {
            // Returns the first match, so if a QuestID is present twice, only its first copy is
            // ever updated.
            foreach (TaskItem item in items)
            {
                if (item.Response.QuestID == questId)
                {
                    return item;
                }
            }
            return null;
        }

        private void notify(IUpdateItem item, UpdateType type)
        {
            // Takes a snapshot of the receivers for the same reason as in the Response setter.
            IUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItem(item, type);
            }
        }
    }
}
