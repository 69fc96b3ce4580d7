/*
 * Runs an automated player through RobotScript, a single shared instance. Setting the scene id
 * makes it log in or create a character. Selected server responses are turned into general-related
 * events, throttled to one per five seconds. The first event loads the "talk" JSON into per-event
 * line lists. Each event goes to every registered IRobotUpdater whose general id matches, subject
 * to a random check against the event's rate. GeneralTalkByEvent picks a line for an event and
 * general from the loaded lists, and Tag holds the file name and JSON field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using LitJson;
using com.data.excel.converter.JsonParser;
using com.think.data.cache.general;

namespace robot
{
    class Tag
    {
        /// <summary>
        /// Serves as both the text file name and the root key of the line array in loadJson.
        /// </summary>
        public const string JSON_FILE_NAME_GENERAL = "talk";
        public const string PREFAB = "talk";

        public const string EVENT_EVENT = "event";
        public const string GENERAL_ID = "generalId";
        public const string GENERAL_INFO = "generalInfo";
        public const string EVENT_RATE = "rate";
    }
    public class RobotScript
    {
        private int currentScendId = 0;
        /// <summary>
        /// Time of the last accepted response event; since it starts at 0, nothing is accepted
        /// until Time.time exceeds IntervalTime.
        /// </summary>
        private float lastTime = 0;

        private int Scene_Load = 50001;
        private int Scene_Player = 50113;

        /// <summary>
        /// Listeners checked by AddEvent; regist and unregist keep the list free of duplicates.
        /// </summary>
        private List<IRobotUpdater> updaters = new List<IRobotUpdater>();

        private List<int> generalIds = new List<int>();
        private Dictionary<int, List<RobotOperationType>> generalEvents = new Dictionary<int, List<RobotOperationType>>();//武将所有操作

        /// <summary>
        /// Maps each event type to the JSON rows for that type, in file order; filled once by
        /// loadJson.
        /// </summary>
        private Dictionary<RobotOperationType, List<GeneralEventItem>> generalEventDetail = new Dictionary<RobotOperationType, List<GeneralEventItem>>();

        public static readonly RobotScript instance = new RobotScript();
       
        public void regist(IRobotUpdater _updater, bool getValueNow)
        {
            if (!updaters.Contains(_updater))
            {
                updaters.Add(_updater);
                if (getValueNow)
                {

                }
            }
        }

        private string ROBOT_NAME_KEY = "ROBOT";
          /// <summary>
          /// Scans the enum's values as bytes, which requires RobotOperationType to have a byte
          /// underlying type, and returns the member with the given value; an undefined value
          /// returns NULL.
          /// </summary>
          public RobotOperationType GetGeneralAttributeType(byte type)
        {
            foreach (byte ga in Enum.GetValues(typeof(RobotOperationType)))
            {
                if (ga == type)
                {
                    return (RobotOperationType)(byte)Enum.Parse(typeof(RobotOperationType), Enum.GetName(typeof(RobotOperationType), type), true);
                }
            }
            return RobotOperationType.NULL;
        }
        public void unregist(IRobotUpdater _updater)
        {
            if (updaters.Contains(_updater))
            {
                updaters.Remove(_updater);
            }
        }
        /// <summary>
        /// Setting the id, even to its current value, always reruns the scene action.
        /// </summary>
        public int CurrentSceneId
        {
            get { return currentScendId; }
            set
            {
                OperationBySceneId(value);
            }
        }

        private float IntervalTime = 5f;//间隔时间5s
        /// <summary>
        /// Set before the first load attempt, so an empty or missing talk file is not retried.
        /// </summary>
        private bool isLoad = false;

        private void OperationBySceneId(int value)
        {
            currentScendId = value;
            switch (currentScendId)
            {
                case SceneID.SCENE_50001:
                    // Saves the cached user name, then sends a device-id login with "0" string
                    // arguments.
                    PlayerPrefs.SetString(GameCache.USER_NAME_KEY, GameCache.userName);
                    RequestFactory.GetLoginRequest((byte)AccountType.DEVICEID, "0", "0", "0", 0, null);
                    break;
                case SceneID.SCENE_50113:
                    //创建角色
                    int name = 171091;
                    // The first character gets 171091; each later run reads the saved number and
                    // adds one, so 171091 is followed by 171092, and the new value is saved before
                    // the request.
                    if (PlayerPrefs.HasKey(ROBOT_NAME_KEY))
                    {
                        name = PlayerPrefs.GetInt(ROBOT_NAME_KEY) + 1;
                    }
                    PlayerPrefs.SetInt(ROBOT_NAME_KEY, name);
                    byte index = (byte)Utils.GetRand(0, 3);
                    // Integer division derives the second-to-last argument from the random index:
                    // index 0 or 1 gives 0, and 2 or 3 gives 1.
                    RequestFactory.GetServerRequest(2, GameCache.server_id, Convert.ToString(name), (byte)(index / 2), index);
                    break;
                default:
                    break;
            }
        }

        public void OperationByResponseWrapper(com.think.io.ResponseWrapper rw)
        {
            // type and generalId stay at NULL and -1 unless a case below recognises the response,
            // and in that case nothing is raised.
            RobotOperationType type = RobotOperationType.NULL;
            int generalId = -1;

            switch (rw.responseType)
            {
                case (int)com.think.io.ResponseType.ResponseAccount:
                    //登录后
                    break;
                case (int)com.think.io.ResponseType.ResponseEquipmentIntensify:
                    //强化
                    com.think.messages.EquipmentIntensifyResponse intensifyResponse = (com.think.messages.EquipmentIntensifyResponse)rw.response;
                    generalId = intensifyResponse.BagResponse.GeneralID;
                    type = RobotOperationType.General_Bag_Equipment;
                    break;
                case (int)com.think.io.ResponseType.ResponseBagCell://穿脱装备后
                    com.think.messages.BagResponse bagResponse = (com.think.messages.BagResponse)rw.response;
                    // Only bags in container 1 that belong to a general count; Nums 0 is read as
                    // removal and anything else as adding.
                    if (bagResponse.GeneralID != 0 && bagResponse.ContainerType == 1)
                    {
                        // 1武将  2军师
                        generalId = bagResponse.GeneralID;
                        if (bagResponse.Nums == 0)
                        {
                            type = RobotOperationType.General_Remove_Bag;
                        }
                        else
                        {
                            type = RobotOperationType.General_Add_Bag;
                        }
                    }
                    break;
                case (int)com.think.io.ResponseType.ResponseUpdateGeneralAttribute://更新武将属性
                    com.think.messages.UpdateGeneralAttributeResponse ugarp = (com.think.messages.UpdateGeneralAttributeResponse)rw.response;
                    generalId = ugarp.General_id;
                    if (ugarp.Attribute_id == (byte)GeneralAttributeType.cell)
                    {
                        //阵位
                        com.think.messages.GeneralResponse temp = com.think.data.cache.general.GeneralManager.instance.GetGeneralById(ugarp.General_id);
                        // A new value in 0..8 places the general in the formation; otherwise, if
                        // the general's cached Cell is in 0..8, it is taken off. For example,
                        // value -1 with cached Cell 4 gives General_Un_Cell.
                        if (ugarp.Attribute_value >= 0 && ugarp.Attribute_value < 9)
                            type = RobotOperationType.General_To_Cell;
                        else if (temp.Cell >= 0 && temp.Cell < 9)
                            type = RobotOperationType.General_Un_Cell;
                    }
                    else
                    {
                        GeneralAttributeType gtype = GeneralManager.instance.GetGeneralAttributeType(ugarp.Attribute_id);
                        if (gtype == GeneralAttributeType.powerPotential || gtype == GeneralAttributeType.magicPotential || gtype == GeneralAttributeType.skillPotential)
                        {
                            //使用秘籍
                            generalId = ugarp.General_id;
                            type = RobotOperationType.General_Use_MiJi;
                        }                         
                    }
                    break;
                case (int)com.think.io.ResponseType.ResponseAddOrdnance:
                    com.think.messages.OrdnanceBagResponse obr = (com.think.messages.OrdnanceBagResponse)rw.response;
                    // Only container type 2 yields an ordnance event.
                    if (obr.ContainerType == 2)
                    {
                        type = RobotOperationType.General_Add_Ordnance;
                        generalId = obr.GeneralId;
                    }
                    break;
                case (int)com.think.io.ResponseType.ResponseDeleteOrdnance:
                    com.think.messages.DeletePlayerOrdnanceResponse dobr = (com.think.messages.DeletePlayerOrdnanceResponse)rw.response;
                    if (dobr.ContainerType == 2)
                    {
                    }                    
                    break;
                case (int)com.think.io.ResponseType.ResponseGeneralProperty://使用秘籍 更新武将属性
                    com.think.messages.UpdateGeneralPropertyResponse attr = (com.think.messages.UpdateGeneralPropertyResponse)rw.response;
                    if (attr.AttributeMap != null)
                    {
                        // The first potential attribute found sets the event; the break leaves the
                        // key loop, not the switch.
                        foreach (byte key in attr.AttributeMap.Keys)
                        {
                            GeneralAttributeType ga = GeneralManager.instance.GetGeneralAttributeType(key);
                            if (ga == GeneralAttributeType.powerPotential || ga == GeneralAttributeType.magicPotential || ga == GeneralAttributeType.skillPotential)
                            {
                                generalId = attr.General_id;
                                type = RobotOperationType.General_Use_MiJi;
                                break;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }                   

            // Events inside the window are dropped, not queued; after one is accepted at 12.0 s,
            // the next needs Time.time above 17.0.
            if (generalId != -1 && type != RobotOperationType.NULL && Time.time > lastTime + IntervalTime)
            {
                lastTime = Time.time;
                AddEvent(type, generalId);
            }
        }

        public void AddGeneralEventToTrain(int generalId)
        {
            // Bypasses the response throttle and adds the training event directly.
            AddEvent(RobotOperationType.General_Train_T, generalId);
        }

        public void RemoveGeneralEvent(RobotOperationType type, int generalId)
        {
            List<RobotOperationType> temp = null;
            // A general with no list, or a type not in its list, leaves generalEvents unchanged.
            if (generalEvents.TryGetValue(generalId, out temp))
            {
                temp.Remove(type);
            }
        }
        private void AddEvent(RobotOperationType type, int generalId)
        {
            // The talk data is loaded lazily on the first event.
            if (!isLoad)
            {
                isLoad = true;
                LoadGeneralEvent();
            }

            List<GeneralEventItem> list = null;
            int rate = 0;
            // The first row's Rate is used for the whole event type; a type without rows keeps
            // rate 0.
            if (generalEventDetail.TryGetValue(type, out list))
            {
                rate = list[0].Rate;
            }

            foreach (IRobotUpdater updater in updaters)
            {
                // Each matching listener gets its own random draw, so two listeners for the same
                // general can differ.
                if (updater.getRobotGeneralId() == generalId && IsChanceByProbability(rate))
                    updater.UpdateGeneral(type, generalId);
            }
        }

        public bool IsChanceByProbability(int probabilityData)
        {
            // A higher value passes more often; 30 passes whenever the draw from Utils.GetRand(0,
            // 99) is below 30.
            return Utils.GetRand(0, 99) < probabilityData;
        }

        private void LoadGeneralEvent()
        {
            string content = SceneManager.Instance.versionController.loadText(Tag.JSON_FILE_NAME_GENERAL);
            // An empty or missing text leaves generalEventDetail empty; isLoad was already set by
            // AddEvent.
            if (!String.IsNullOrEmpty(content))
            {
                loadJson(content);
                isLoad = true;
            }
        }

        private void loadJson(string text)
        {
            JsonData jsonData = JsonMapper.ToObject(text);
            JsonData data = jsonData[Tag.JSON_FILE_NAME_GENERAL];
            int count = data.Count;
            List<GeneralEventItem> generalList = new List<GeneralEventItem>();//武将台词信息列表
            for (int index = 0; index < count; index++)
            {
                // Each field goes through ToString and Parse, so non-numeric text, or event or
                // rate values above 255, throw.
                byte eventType = byte.Parse(data[index][Tag.EVENT_EVENT].ToString());
                int generalId = int.Parse(data[index][Tag.GENERAL_ID].ToString());
                string generalInfo = data[index][Tag.GENERAL_INFO].ToString();
                byte rate = byte.Parse(data[index][Tag.EVENT_RATE].ToString());
                GeneralEventItem generalItem = new GeneralEventItem();
                generalItem.EventType = eventType;
                generalItem.GeneralId = generalId;
                generalItem.GeneralInfo = generalInfo;
                generalItem.Rate = rate;
                // Rows are grouped into runs of equal event bytes, and a run is stored when the
                // event changes. For example, events 1,1,2 store [row0,row1] for 1, and later
                // [row2] for 2.
                if (generalList.Count == 0)
                    generalList.Add(generalItem);
                else
                {
                    if (eventType == generalList[generalList.Count - 1].EventType)
                    {
                        generalList.Add(generalItem);
                    }
                    else
                    {
                        // Dictionary.Add throws if a type was already stored, so all rows of one
                        // event must be adjacent in the file; two undefined bytes that both map to
                        // NULL also collide.
                        generalEventDetail.Add(GetGeneralAttributeType(generalList[generalList.Count - 1].EventType), generalList);
                        generalList = new List<GeneralEventItem>();
                        generalList.Add(generalItem);
                    }
                }

            }
            // Stores the last run; its first row has the same event as the rest of the run.
            if (generalList.Count > 0)
            {
                generalEventDetail.Add(GetGeneralAttributeType(generalList[0].EventType), generalList);
            }
        }

        /// <summary>
        /// Returns a random line for the event that is either shared (GeneralId 0) or belongs to
        /// the given general. It returns null when the type has no rows, none match, or the talk
        /// data has not been loaded yet; this method does not load it.
        /// </summary>
        public string GeneralTalkByEvent(RobotOperationType eventType, int generalId)
        {  
            List<GeneralEventItem> datas = null;

            if (generalEventDetail.TryGetValue(eventType, out datas))
            {
                List<GeneralEventItem> tempDatas = new List<GeneralEventItem>();

                foreach (GeneralEventItem item in datas)
                {
                    if (item.GeneralId == 0 || item.GeneralId == generalId)
                    {
                        tempDatas.Add(item);
                    }
                }
                if (tempDatas.Count > 0)
                {
                    return tempDatas[Utils.GetRand(0, tempDatas.Count - 1)].GeneralInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// One row of the talk file: its event byte, general id (0 for all generals), line text and
        /// rate.
        /// </summary>
        class GeneralEventItem
        {
            public byte EventType { get; set; }

            public int GeneralId { get; set; }

            public String GeneralInfo { get; set; }

            public byte Rate { get; set; }
            
            /// <summary>
            /// Builds a one-line summary of all four fields.
            /// </summary>
            public override string ToString()
            {
                StringBuilder msg = new StringBuilder("GeneralEventItem(");
                msg.Append("EventType: ");
                msg.Append(EventType);
                msg.Append(",GeneralId: ");
                msg.Append(GeneralId);
                msg.Append(",GeneralInfo: ");
                msg.Append(GeneralInfo);
                msg.Append(",Rate: ");
                msg.Append(Rate);
                return msg.ToString();
            }
        }
    }
}
