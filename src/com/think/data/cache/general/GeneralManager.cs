using System.Collections.Generic;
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

        private List<GeneralResponse> generalList = new List<GeneralResponse>();
        private List<IGeneralUpdater> updaters = new List<IGeneralUpdater>();

        public List<GeneralResponse> GeneralList
        {
            get { return generalList; }
        }

        public void regist(IGeneralUpdater updater)
        {
            if (updater != null && !updaters.Contains(updater))
            {
                updaters.Add(updater);
            }
        }

        public void unregist(IGeneralUpdater updater)
        {
            updaters.Remove(updater);
        }

        public void InitGeneralList(GeneralListResponse response)
        {
            generalList = new List<GeneralResponse>();
            if (response.GeneralList != null)
            {
                generalList.AddRange(response.GeneralList);
            }
            List<IUpdateItem> items = new List<IUpdateItem>();
            foreach (GeneralItem item in AllGeneralList())
            {
                items.Add(item);
            }
            IGeneralUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItemList(items);
            }
        }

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
            generalList.Add(general);
            notify(general, UpdateType.Add);
        }

        public void RemoveGeneral(int generalId)
        {
            GeneralResponse general = GetGeneralById(generalId);
            if (general != null)
            {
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
                general.Cell = (byte)cell;
                notify(general, UpdateType.ChangeItem);
            }
        }

        private void notify(GeneralResponse general, UpdateType type)
        {
            GeneralItem item = new GeneralItem(general);
            IGeneralUpdater[] copy = updaters.ToArray();
            for (int i = 0; i < copy.Length; i++)
            {
                copy[i].UpdateItem(item, type);
            }
        }
    }
}
