/*
 * Builds the request messages the client sends to the game server. Each method fills a payload
 * object from its arguments and wraps it in a RequestWrapper whose requestType holds a fixed
 * numeric code. Some methods hand the wrapper back through an out parameter for the caller to
 * send. Most pass it at once to QueueCache.instance.sendRequest. Some methods also read shared
 * static state (GameInfo.instance, CountryPostion) or write it (GameCache.saveDugeon). Overloads
 * with fewer arguments forward to a fuller variant. Sentinel defaults such as -1 or 0xFF decide
 * which optional fields get set.
 */
using UnityEngine;
using com.think.io;
using System.Collections.Generic;
using com.think;
using com.think.messages;
using System;
using Thrift.Collections;

/// <summary>
/// Holds no fields, and every method is static, so a call depends only on its arguments and the
/// singletons it reads.
/// </summary>
public class RequestFactory
{
	/// <summary>
	/// Does nothing. All members are static, so callers never need an instance.
	/// </summary>
	public RequestFactory ()
	{
	}

    /*
     * @brief:请求生成
     *
     * @param:requestWrapper out关键字，必须传入空对象
     * @reutrn:none
     */
    public static void GetRequest(out RequestWrapper requestWrapper,byte requestType,object[] request)
    {
        // Only the code is filled in here. The wrapper's request payload stays unset, so the
        // caller must assign one before the wrapper is sent.
        requestWrapper = new RequestWrapper ();
        requestWrapper.requestType = requestType;
    }
	
    //退出游戏8-1
    public static void sendExitGameRequest(List<int> awardIds)
    {
        // The caller's list goes into AwardList as passed. A null list is stored as null, since
        // nothing here checks it.
        ExitGameRequest request = new ExitGameRequest();
        request.AwardList = awardIds;
        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.request = request;        
        requestWrapper.requestType = 9;

        // Unlike the builders that return the wrapper through an out parameter, this sends at once
        // through the QueueCache singleton.
        QueueCache.instance.sendRequest(requestWrapper);
    }
	
    /*
     * 获取登录请求
     */
	public static void GetLoginRequest(byte requestType = 0,string userName = null,string password = null,
        string newpassword = null,int reqType = 0,string email = null)
    {
        // The fields the caller supplies go in first. Every parameter is optional, so omitted
        // strings go out as null and the two type bytes as 0.
        LoginRequest loginRequest = new LoginRequest();
        loginRequest.Type = requestType;
        loginRequest.UserName = userName;
        loginRequest.Password = password;
        loginRequest.NewPassword = newpassword;

        // New_type, Publisher and the client type and version are read from GameInfo.instance at
        // call time. That singleton must be populated before this runs, or the login carries
        // whatever it holds at that moment.
        loginRequest.New_type = GameInfo.instance.LoginRequsetTypeNew;
        loginRequest.ReqType = reqType;
        loginRequest.Email = email;

        loginRequest.Publisher = GameInfo.instance.Publisher;
        // Convert.ToString produces the string form of ClientType, because Client_type is assigned
        // a string here, unlike the other fields.
        loginRequest.Client_type = Convert.ToString(GameInfo.instance.ClientType);
        loginRequest.Client_version = GameInfo.instance.ClientVersion;

        RequestWrapper requestWrapper = new RequestWrapper();
        // Code 5 is also used by the out-parameter GetLoginRequest overload, so both send a
        // LoginRequest under the same code.
        requestWrapper.requestType = 5;
        requestWrapper.request = loginRequest;

        QueueCache.instance.sendRequest(requestWrapper);
        // String concatenation calls the wrapper's ToString for the log line. The log happens
        // after the wrapper is queued.
        Debug.Log("requestWrapper"+requestWrapper);
    }
	
    /*
     * 获取服务器选择
     */ 
    public static void GetServerRequest(byte type,int server_id,string name,byte sex,byte heroIcon)
    {
        // This variant never sets User_id, even for type 4. Use sendServerRequest when a user id
        // must travel with the request.
        ServerRequest serverReq = new ServerRequest();
        serverReq.Type = type;
        serverReq.Server_id = server_id;
        serverReq.NickName = name;
        // The sex argument is stored in the field named Sax.
        serverReq.Sax = sex;
        serverReq.HeadIcon = heroIcon;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 4;
        requestWrapper.request = serverReq;
        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void sendServerRequest(byte type, int server_id, string name, byte sex, byte heroIcon, int userId)
    {
        ServerRequest serverReq = new ServerRequest();
        serverReq.Type = type;
        serverReq.Server_id = server_id;
        serverReq.NickName = name;
        serverReq.Sax = sex;
        serverReq.HeadIcon = heroIcon;

        // User_id is assigned only when type is 4, and otherwise userId is ignored. For example,
        // type 4 with userId 123 sends 123, while type 1 with userId 123 leaves User_id at the
        // value a new ServerRequest starts with.
        if (type == 4)
        {
            serverReq.User_id = userId;
        }

        RequestWrapper requestWrapper = new RequestWrapper();
        // This uses the same code 4 as GetServerRequest, so the two differ only in the conditional
        // User_id.
        requestWrapper.requestType = 4;
        requestWrapper.request = serverReq;
        QueueCache.instance.sendRequest(requestWrapper);
    }
	
    /*
     * @brief:获取登录请求
     *
     * @param:requestWrapper out关键字，必须传入空对象
     * @param:name,password対象
     * @reutrn:none
     */
    public static void GetLoginRequest(out RequestWrapper requestWrapper,string name,string password)
    {
        // Sets only the name and password. Unlike the optional-parameter overload, it fills no
        // Type, email or GameInfo client fields, and it returns the wrapper instead of sending it.
        LoginRequest loginRequest = new LoginRequest ();
        loginRequest.UserName = name;
        loginRequest.Password = password;
        requestWrapper = new RequestWrapper ();
        requestWrapper.requestType = 5;
        requestWrapper.request = loginRequest;
    }

    public static void GetEnterGameRequest(out RequestWrapper requestWrapper, byte clientType, short generalVersion, byte type = 0)
    {
        // The three arguments are copied straight across, and type defaults to 0. The caller sends
        // the returned wrapper itself.
        EnterGameRequest request = new EnterGameRequest();
        request.ClientType = clientType;
        request.GeneralVersion = generalVersion;
        request.Type = type;

        requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 6;
        requestWrapper.request = request;
    }

    public static void GetMapAreaRequest(out RequestWrapper requestWrapper, int type, int cityId, int _area_type, int _area_id,byte index)
    {
        // The argument named type fills an int Type here, unlike most payloads in this class,
        // which take a byte. City, area type, area id and index follow the same layout as
        // GetFarmlandOreRequest, which uses code 39 instead of 20.
        MapAreaRequest req = new MapAreaRequest();
        req.Type = type;
        req.City_id = cityId;
        req.Area_type = _area_type;
        req.Area_id = _area_id;
        req.Index = index;


        requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 20;
        requestWrapper.request = req;
    }

    public static void GetPlayerFightRequest(out RequestWrapper requestWrapper, int userId)
    {
        // Carries only the target user id. The caller sends the result.
        PlayerFightRequest request = new PlayerFightRequest();
        request.User_id = userId;

        requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 21;
        requestWrapper.request = request;
    }

    public static void sendInquiresFightRequest(int fightId, byte rerun_type)
    {
        // The payload is a PlayerFightRerunRequest holding the fight id and the rerun type,
        // despite the method's name. It is queued at once under code 23.
        PlayerFightRerunRequest request = new PlayerFightRerunRequest();
        request.Id = fightId;
        request.Rerun_type = rerun_type;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 23;
        requestWrapper.request = request;

        QueueCache.instance.sendRequest(requestWrapper);

    }

    public static void GetPlayerCityRequest(out RequestWrapper rw, byte type, byte constructType)
    {
        // The two bytes are copied one-to-one. The wrapper returns through rw and is not sent
        // here.
        PlayerCityRequest req = new PlayerCityRequest();
        req.Type = type;
        req.ConstructType = constructType;

        rw = new RequestWrapper();
        rw.requestType = 24;
        rw.request = req;
    }

    public static void sendCDTimeRequest(byte type, int id)
    {
        // Type and id go out unchanged under code 28, and nothing is checked before queuing.
        CDTimeRequest req = new CDTimeRequest();
        req.Type = type;
        req.Id = id;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 28;
        requestWrapper.request = req;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void GetConfirmmationRequest(out RequestWrapper rw, byte requestType, bool isChecked)
    {
        // This builder leaves TargetID unset. sendConfirmmationRequest builds the same payload
        // with a TargetID under the same code 27 and sends it.
        ConfirmmationRequest req = new ConfirmmationRequest();
        req.Type = requestType;
        req.Ischecked = isChecked;

        rw = new RequestWrapper();
        rw.requestType = 27;
        rw.request = req;
    }

    public static void sendConfirmmationRequest(byte requestType, bool isChecked,int msgId)
    {
        ConfirmmationRequest req = new ConfirmmationRequest();
        req.Type = requestType;
        req.Ischecked = isChecked;
        // The message id given by the caller becomes TargetID, which is the one field the
        // out-parameter builder does not fill.
        req.TargetID = msgId;
        RequestWrapper requestWrapper = new RequestWrapper ();
        requestWrapper.requestType = 27;
        requestWrapper.request = req;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void GetGeneralsRequest(out RequestWrapper rw)
    {
        // No payload field is set, so the wrapper's code 25 and an empty request are all that is
        // produced.
        RecruitGeneralListRequest req = new RecruitGeneralListRequest();

        rw = new RequestWrapper();
        rw.requestType = 25;
        rw.request = req;
    }

    public static void GetGeneralsOperation(out RequestWrapper rw, int generalsId, bool hasOwnership)
    {
        // hasOwnership is stored as IsRecruit, so true and false pass straight through to that
        // flag.
        RecruitGeneralRequest req = new RecruitGeneralRequest();
        req.General_id = generalsId;
        req.IsRecruit = hasOwnership;

        rw = new RequestWrapper();
        rw.requestType = 26;
        rw.request = req;
    }
    public static void GetPlayerEmbattleRequest(int generalsId,byte site, byte type)
    {
        // General id, site and type are copied as given. This queues immediately even though its
        // name starts with Get.
        PlayerEmbattleRequest req = new PlayerEmbattleRequest();

        req.General_id = generalsId;
        req.Site = site;
        req.Type = type;

        RequestWrapper requestWrapper = new RequestWrapper ();
        requestWrapper.requestType = 29;
        requestWrapper.request = req;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void GetPlayerKnowledgeRequest(out RequestWrapper rw)
    {
        // The payload is empty. Code 14 is the only data, and the caller must send rw.
        PlayerKnowledgeRequest req = new PlayerKnowledgeRequest();

        rw = new RequestWrapper ();
        rw.requestType = 14;
        rw.request = req;
    }

    public static void GetPlayerKnowledgeUpgradeRequest(out RequestWrapper rw, int id)
    {
        PlayerKnowledgeUpgradeRequest req = new PlayerKnowledgeUpgradeRequest();
        // Only the knowledge id is carried, under code 15, one above the plain knowledge query's
        // 14.
        req.Id = id;

        rw = new RequestWrapper ();
        rw.requestType = 15;
        rw.request = req;
    }
	
    /*
     * 获取背包操作
     **/
    public static void GetPackageOperation(byte operationType,int generalId,int itemInstanceId,  short index,short num = -1)
    {
        // The name starts with Get, but this builds and queues a bag request under code 12.
        PlayerBagRequest request = new PlayerBagRequest();
        request.Type = operationType;
        request.General_id = generalId;
        request.Instance_id = itemInstanceId;
        request.Index = index;
        // The value -1 means "not given": Num is set only when num differs from -1. For example,
        // num 5 sends 5, and the default leaves Num unassigned. Any other negative, such as -2, is
        // still assigned.
        if (num != -1)
        {
            request.Num = num;
        }

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 12;
        requestWrapper.request = request;

        QueueCache.instance.sendRequest(requestWrapper);
    }
	
    public static void GetEquipmentIntensifyRequest(out RequestWrapper rw, byte type,int id)
    {
        // The id argument goes into InstanceId. The wrapper is returned, not sent.
        EquipmentIntensifyRequest req = new EquipmentIntensifyRequest();
        req.Type = type;
        req.InstanceId = id;

        rw = new RequestWrapper ();
        rw.requestType = 13;
        rw.request = req;
    }

    public static void GetLegionFightRequest(out RequestWrapper rw)
    {
        // The request has no fields set. Only code 31 distinguishes it.
        LegionFightRequest request = new LegionFightRequest();

        rw = new RequestWrapper();
        rw.requestType = 31;
        rw.request = request;
    }

    public static void SendCulTure(out RequestWrapper rw, byte cultureType, int generalId,byte washType)
    {
        // The payload is a PlayerWashPointRequest, and despite the Send prefix the wrapper is only
        // written to rw. The caller must queue it.
        PlayerWashPointRequest request = new PlayerWashPointRequest();
        request.Type = cultureType;
        request.General_id = generalId;
        request.WashType = washType;

        rw = new RequestWrapper();
        rw.requestType = 30;
        rw.request = request;
    }

    public static void SendDungeonRequest(byte dungeonType, int dungeonId, int generalId, int dungeonMapID, bool ischecked, int awardId, bool checkLoading)
    {
        // Forwards to the event variant with event_award 0, so this is the common path when no
        // event award applies.
        SendDungeonEventRequest(dungeonType, dungeonId, generalId, dungeonMapID, ischecked, awardId, checkLoading, 0);
    }

    public static void SendDungeonEventRequest(byte dungeonType, int dungeonId, int generalId, int dungeonMapID, bool ischecked, int awardId, bool checkLoading,int event_award)
    {
        // This is the fullest dungeon sender. It sets every field the other two dungeon builders
        // set, except Borrow_general_id.
        DungeonRequest request = new DungeonRequest();
        request.Type = dungeonType;
        request.DungeonId = dungeonId;
        request.General_id = generalId;
        request.DungeonMapID = dungeonMapID;
        request.Ischecked = ischecked;
        request.Award_id = awardId;
        request.Event_award = event_award;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 32;
        requestWrapper.request = request;

        // This is the only method here that uses the two-argument sendRequest overload, forwarding
        // the caller's checkLoading flag with the wrapper.
        QueueCache.instance.sendRequest(requestWrapper, checkLoading);
    }

    public static void SendDungeonRequest2(out RequestWrapper rw, byte dungeonType, int dungeonId, int generalId, int dungeonMapID, bool ischecked, int awardId, int borrow_general_id)
    {
        // Same code 32 as the other dungeon methods. This one adds Borrow_general_id, leaves
        // Event_award unset, and returns the wrapper instead of queuing it.
        DungeonRequest request = new DungeonRequest();
        request.Type = dungeonType;
        request.DungeonId = dungeonId;
        request.General_id = generalId;
        request.DungeonMapID = dungeonMapID;
        request.Ischecked = ischecked;
        request.Award_id = awardId;
        request.Borrow_general_id = borrow_general_id;

        rw = new RequestWrapper();
        rw.requestType = 32;
        rw.request = request;
    }
    public static void sendDungeonRequest(byte dungeonType,int dungeonId,int generalId,int dungeonMapID,bool ischecked, int awardId)
    {
        // Sets neither Event_award nor Borrow_general_id, and queues through the one-argument
        // sendRequest. Note the different casing from SendDungeonRequest, which forwards
        // checkLoading.
        DungeonRequest request = new DungeonRequest();
        request.Type = dungeonType;
        request.DungeonId = dungeonId;
        request.General_id = generalId;
        request.DungeonMapID = dungeonMapID;
        request.Ischecked = ischecked;
        request.Award_id = awardId;
        RequestWrapper requestWrapper = new RequestWrapper ();
        requestWrapper.requestType = 32;
        requestWrapper.request = request;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void SendCollection(byte type)
    {
        // A single type byte under code 34, sent at once.
        CollectRequest request = new CollectRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 34;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void GetGVE_FightCreateRequest(out RequestWrapper rw,byte type,int instanceId,int dungronId,int playerId,short limitLevel,bool limitClan,bool limitLegion)
    {
        // The mapping is not name-for-name: dungronId goes into Id, limitLegion into Gang_limit,
        // and playerId into User_id. The wrapper returns through rw.
        GVE_FightCreateRequest request = new GVE_FightCreateRequest();
        request.Type = type;
        request.Instance_id = instanceId;
        request.Id = dungronId;
        request.Lvl_limit = limitLevel;
        request.Clan_limit = limitClan;
        request.Gang_limit = limitLegion;
        request.User_id = playerId;

        rw = new RequestWrapper ();
        rw.requestType = 33;
        rw.request = request;
    }

    public static void GetPlayerTrainRequest(byte type, byte site, int generalId)
    {
        // Type, site and general id are copied one-to-one. This queues at once despite the Get
        // prefix.
        PlayerTrainRequest request = new PlayerTrainRequest();
        request.Type = type;
        request.Site = site;
        request.General_id = generalId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 35;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void GetConscriptRequest(out RequestWrapper rw, byte type)
    {
        // Only the type byte is carried. The caller sends the returned wrapper.
        ConscriptRequest request = new ConscriptRequest();
        request.Type = type;

        rw = new RequestWrapper();
        rw.requestType = 36;
        rw.request = request;
    }

    public static void GetFoodRequest(out RequestWrapper rw, byte type, int num)
    {
        // num is stored as Number under code 37.
        FoodRequest request = new FoodRequest();
        request.Type = type;
        request.Number = num;

        rw = new RequestWrapper();
        rw.requestType = 37;
        rw.request = request;
    }

    public static void GetFarmlandOreRequest(out RequestWrapper rw, byte type, int city_id, int area_type, int area_id, byte index)
    {
        // The field layout matches GetMapAreaRequest, but all values are ints or bytes as given,
        // and the code is 39.
        FarmlandOreRequest request = new FarmlandOreRequest();
        request.Type = type;
        request.City_id = city_id;
        request.Area_type = area_type;
        request.Area_id = area_id;
        request.Index = index;

        rw = new RequestWrapper();
        rw.requestType = 39;
        rw.request = request;
    }

    public static void GetQuestRequest(byte type, byte questType, int questId)
    {
        // This queues immediately, unlike most Get-prefixed methods in this class.
        QuestRequest request = new QuestRequest();
        request.Type = type;
        request.QuestType = questType;
        request.QuestID = questId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 38;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendRankingRequest(byte type, int target_user_id, int target_user_ranking)
    {
        // Builds exactly the same payload and code 40 as GetRankingRequest, except that this one
        // sends instead of returning the wrapper.
        RankingRequest request = new RankingRequest();
        request.Type = type;
        request.Target_user_id = target_user_id;
        request.Target_user_ranking = target_user_ranking;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 40;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void GetRankingRequest(out RequestWrapper rw, byte type, int target_user_id, int target_user_ranking)
    {
        RankingRequest request = new RankingRequest();
        request.Type = type;
        request.Target_user_id = target_user_id;
        request.Target_user_ranking = target_user_ranking;

        rw = new RequestWrapper();
        rw.requestType = 40;
        rw.request = request;
    }

    public static void GetEquipmentSynthesizeRequest(byte type, int instanceId)
    {
        // The instance id fills InstanceId, and the request is queued under code 41.
        EquipmentSynthesizeRequest request = new EquipmentSynthesizeRequest();
        request.Type = type;
        request.InstanceId = instanceId;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 41;
        requestWrapper.request = request;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void GetBossDungeonRequest(byte type, int dungeonId, int dungeonMapID, int general_id, bool isChecked)
    {
        // Forwards with borrow_general_id 0 and isSell false, so callers without a borrowed
        // general can use the short form.
        GetBossDungeonRequest(type, dungeonId, dungeonMapID, general_id, isChecked, 0, false);
    }

    public static void GetBossDungeonRequest(byte type, int dungeonId, int dungeonMapID, int general_id, bool isChecked, int borrow_general_id, bool isSell)
    {
        BossDungeonRequest request = new BossDungeonRequest();
        request.Type = type;
        request.DungeonId = dungeonId;
        request.DungeonMapID = dungeonMapID;
        request.General_id = general_id;
        request.Ischecked = isChecked;

        request.Borrow_general_id = borrow_general_id;
        request.IsSell = isSell;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 42;
        rw.request = request;

        // For type 2 only, the request is kept in GameCache.saveDugeon before queuing. The stored
        // object is the same instance placed in the wrapper. Other types leave any earlier saved
        // request in place.
        if (type == 2)
        {
            GameCache.saveDugeon = request;
        }

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPlayerOrdnanceRequest(byte opertionType, byte ordnanceBusinessman, int instanceId1, byte index, int ordnanceId, bool automaticSynthesis, byte containerType, int generalId)
    {
        // All eight arguments are copied field for field, with instanceId1 going into InstanceId.
        PlayerOrdnanceRequest request = new PlayerOrdnanceRequest();
        request.Type = opertionType;
        request.OrdnanceBusinessman = ordnanceBusinessman;
        request.InstanceId = instanceId1;
        request.Index = index;
        request.OrdnanceId = ordnanceId;
        request.AutomaticSynthesis = automaticSynthesis;
        request.ContainerType = containerType;
        request.GeneralId = generalId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 43;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPlayerOrdnanceBagRequest(byte type, int generalId)
    {
        // The type and general id go out under code 44, one above the ordnance operation code 43.
        PlayerOrdnanceBagRequest request = new PlayerOrdnanceBagRequest();
        request.Type = type;
        request.GeneralId = generalId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 44;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendActivityRequest(byte type)
    {
        // Only the type byte is carried.
        ActivityRequest request = new ActivityRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 45;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendCountryDuplicateRequest(byte type, byte activityId, int pos, int line)
    {
        // Built with an object initializer. This is also the target that SendBossFightRequest uses
        // for activity 7.
        NationFightRequest request = new NationFightRequest()
        {
            Type = type,
            ActivityId = activityId,
            Pos = pos,
            Line = line,
        };

        RequestWrapper rw = new RequestWrapper()
        {
            requestType = 104,
            request = request
        };

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendBossFightRequest(byte type, byte activeId)
    {
        // Activity 7 is diverted to SendCountryDuplicateRequest, using the static
        // CountryPostion.Index and CountryPostion.Line values as they stand at call time. The type
        // and the id 7 pass through as Type and ActivityId. Any other id builds a BossFightRequest
        // under code 46.
        if (activeId == 7)//国战请求
        {
            SendCountryDuplicateRequest(type, activeId, CountryPostion.Index, CountryPostion.Line);
        }
        else
        {
            BossFightRequest request = new BossFightRequest();
            request.Type = type;
            request.ActivityId = activeId;

            RequestWrapper rw = new RequestWrapper();
            rw.requestType = 46;
            rw.request = request;

            QueueCache.instance.sendRequest(rw);
        }
    }
    public static void SendShortMsgRequest(byte msgType, long msgId)
    {
        // msgId is a long and is stored as MsgID without narrowing.
        ShortMsgRequest request = new ShortMsgRequest();
        request.MsgType = msgType;
        request.MsgID = msgId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 49;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendWordMapRequest(byte type, int map_id,int itemId)
    {
        // The map id and item id are both sent for every type, with no per-type filtering.
        WordMapRequest request = new WordMapRequest();
        request.Type = type;
        request.Map_id = map_id;
        request.ItemID = itemId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 50;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendHaremRequest(byte type, int harmId)
    {
        // The harmId argument fills HaremId.
        HaremRequest request = new HaremRequest();
        request.Type = type;
        request.HaremId = harmId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 51;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendOprationRequest(byte type, int opId, int key)
    {
        // opId goes into Opration_id, and key goes into Id.
        OprationRequest request = new OprationRequest();
        request.Type = type;
        request.Opration_id = opId;
        request.Id = key;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 48;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }
    
    public static void SendAwardMenuRequest(byte awardType)
    {
        // Only the award type is carried, in Award_type.
        AwardMenuRequest request = new AwardMenuRequest();
        request.Award_type = awardType;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 52;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendCureWaterReqeust(byte type)
    {
        // A single type byte under code 53.
        CureWaterReqeust request = new CureWaterReqeust();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 53;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendBuyRequest(byte type, int number)
    {
        // The type argument becomes BuyType, and number becomes Number.
        BuyRequest request = new BuyRequest();
        request.BuyType = type;
        request.Number = number;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 54;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendUniqueSkillRequest(byte type, byte skill_group_id)
    {

        // The skill group id is a byte and passes through unchanged.
        UniqueSkillRequest request = new UniqueSkillRequest();
        request.Type = type;
        request.Skill_group_id = skill_group_id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 55;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendDataCollectionRequest(DataCollectionRequest req)
    {
        // The caller builds the payload, and it is wrapped under code 57 without any change.
        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 57;
        rw.request = req;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendExceptionCollectionRequest(string content)
    {
        // The content string is stored as Exception_content as given, and null is not checked.
        ExceptionCollectionRequest request = new ExceptionCollectionRequest();
        request.Exception_content = content;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 58;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendServiceProblemRequest(byte type, byte operationType, string problem_desc)
    {
        // operationType is stored in ProplemType, and the description is stored in Problem_desc.
        ServiceProblemRequest request = new ServiceProblemRequest();
        request.Type = type;
        request.ProplemType = operationType;
        request.Problem_desc = problem_desc;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 56;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendStoreRequest(byte type, int instanceID, byte num)
    {
        // num is a byte here, so store quantities are limited to 0–255 by the signature.
        StoreRequest request = new StoreRequest();
        request.Type = type;
        request.InstanceID = instanceID;
        request.Num = num;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 59;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendQianDaoRequest(byte type, byte number)
    {
        // Type and number are both bytes and are copied directly.
        QianDaoRequest request = new QianDaoRequest();
        request.Type = type;
        request.Number = number;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 60;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPersonsDungeonRequest(byte type, int instance_id, int dungeon_id, int user_id)
    {
        // All four identifiers are sent regardless of type.
        PersonsDungeonRequest request = new PersonsDungeonRequest();
        request.Type = type;
        request.Instance_id = instance_id;
        request.Dungeon_id = dungeon_id;
        request.User_id = user_id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 61;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPlayerStrategyRequest(byte type, int strategy_id, int exchange_num)
    {
        // The exchange count travels as Exchange_num alongside the strategy id.
        PlayerStrategyRequest request = new PlayerStrategyRequest();
        request.Type = type;
        request.Strategy_id = strategy_id;
        request.Exchange_num = exchange_num;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 62;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendChatRequest(byte type, string nick, string content)
    {
        // type fills ChatType, and the nickname and content strings go as passed.
        ChatRequest request = new ChatRequest();
        request.ChatType = type;
        request.NickName = nick;
        request.Content = content;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 63;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendToShowOffRequest(byte type,int id)
    {
        // This overload leaves Show_name unset. The three-argument version adds it under the same
        // code 64.
        ToShowOffRequest request = new ToShowOffRequest();
        request.ShowOff_type = type;
        request.ShowOff_id = id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 64;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendToShowOffRequest(byte type, int id, string msg)
    {
        // Identical to the two-argument overload except that msg is stored as Show_name.
        ToShowOffRequest request = new ToShowOffRequest();
        request.ShowOff_type = type;
        request.ShowOff_id = id;
        request.Show_name = msg;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 64;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendWorldCollectRequest(byte type, int mapId)
    {
        WorldCollectRequest request = new WorldCollectRequest();
        request.CollectType = type;
        // MapID is set only for collect types 0 and 2. For example, type 1 with mapId 10 sends no
        // map id, while type 2 with mapId 10 sends 10.
        if (type == 0  || type ==2)
        {
            request.MapID = mapId;
        }        

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 65;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendPlayerTreasuryRequest(byte type, byte resourceType, int user_id)
    {
        PlayerTreasuryRequest request = new PlayerTreasuryRequest();
        request.Type = type;
        request.Resource_type = resourceType;
        // User_id is filled only for type 3. Other types ignore user_id.
        if (type == 3)
        {
            request.User_id = user_id;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 66;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendThroughDungeonRequest(byte type, int dungeonId, int dungeonMapID, int general_id)
    {
        // Type, dungeon id, map id and general id are copied one-to-one, the same set the boss
        // dungeon request takes, minus its extra flags.
        ThroughDungeonRequest request = new ThroughDungeonRequest();
        request.Type = type;
        request.DungeonId = dungeonId;
        request.DungeonMapID = dungeonMapID;
        request.General_id = general_id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 67;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendAlipayRequest(string tradeNo,int price)
    {
        AlipayRequest request = new AlipayRequest();

        // The trade number and price are taken from the caller, while Subject is the constant "1"
        // whatever the input.
        request.Out_trade_no = tradeNo;
        request.Total_fee = price;
        request.Subject = "1";

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 47;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendYeePayRequest(byte payType, byte cardType, int price, string cardNo, string cardPwd)
    {
        YeePayRequest request = new YeePayRequest();
        request.PayType = payType;

        // The card type, amount, number and password are set only when payType is 0. Any other
        // payType sends just PayType.
        if (payType == 0)
        {
            request.CardType = cardType;
            request.CardFee = price;
            request.CardNo = cardNo;
            request.CardPw = cardPwd;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 68;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }
    /// <summary>
    /// 将领选项操作
    /// </summary>
    public static void SendPlayerRecruitGeneralRequest(byte type, int general_id,byte useType = 0xFF)
    {
        PlayerRecruitGeneralRequest request = new PlayerRecruitGeneralRequest();

        request.Type = type;
        request.General_id = general_id;
        // 0xFF is the "not given" sentinel, so Use_type is assigned only for other values. As a
        // result, a real use type of 255 can never be sent.
        if (useType != 0xFF)
        {
            request.Use_type = useType;
        }
        
        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 70;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);

    }
    /// <summary>
    /// 鬼谷子请求
    /// </summary>
    public static void sendQuestionRequest(byte questionType,int question_id, int answer_id)
    {
        // The question type, question id and answer id are copied directly under code 71.
        QuestionRequest request = new QuestionRequest();
        request.QuestionType = questionType;
        request.Question_id = question_id;
        request.Answer_id=answer_id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 71;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);

    }

    public static void SendQueryPlayerDetailRequest(byte type, int user_id, int generalId, long user_id_long = -1)
    {
        QueryPlayerDetailRequest request = new QueryPlayerDetailRequest();
        request.Type = type;
        request.User_id = user_id;
        request.GeneralId = generalId;

        // -1 is the sentinel for the optional long id. Any other value, including 0 or another
        // negative, fills User_id_long alongside the int User_id.
        if (user_id_long != -1)
        {
            request.User_id_long = user_id_long;            
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 72;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendFriendsRequest(byte type, int userId, string userName, string chatMes)
    {
        // type fills ReqType, and the user id, user name and chat message are sent as given.
        FriendsRequest request = new FriendsRequest();
        request.ReqType = type;
        request.User_id = userId;
        request.UserName = userName;
        request.ChatMsg = chatMes;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 73;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendExpeditionRequest(byte type, int mapId, List<int> friends)
    {
        ExpeditionRequest request = new ExpeditionRequest();
        request.Type = type;
        request.Map_id = mapId;
        // FriendList is assigned only for a non-null list. An empty list still counts as given and
        // is sent.
        if (friends != null)
        {
            request.FriendList = friends;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 74;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendRollDiceRequest(byte type)
    {
        RollDiceRequest request = new RollDiceRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 75;
        rw.request = request;
        // Logs the wrapper before queuing. The concatenation calls its ToString.
        Debug.Log("骰子------------------"+rw);
        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPickPeachHandler(byte type)
    {
        // Despite the Handler name, this builds and queues a PickPeachRequest under code 76.
        PickPeachRequest request = new PickPeachRequest();
        request.Type = type;

        RequestWrapper requestWrapper = new RequestWrapper();
        requestWrapper.requestType = 76;
        requestWrapper.request = request;

        QueueCache.instance.sendRequest(requestWrapper);
    }

    public static void SendPlayerBelleRequest(byte reqType,int itemId,int eventId)
    {
        PlayerBelleRequest request = new PlayerBelleRequest();
        request.ReqType = reqType;
        // The request type decides which id is used. Types 2 and 3 carry itemId, type 4 carries
        // eventId, and every other type sends only ReqType.
        if (reqType == 2 || reqType == 3)
        {
            request.Item_id = itemId;
        } 
        else if (reqType == 4)
        {
            request.EventId = eventId;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 77;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendTurnplateRequest(byte type)
    {
        // Only the type byte is sent, under code 78.
        TurnplateRequest request = new TurnplateRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 78;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendKingsFightRequest(byte reqType ,int against_id, int bet_user_id, int bet_money)
    {
        // Forwards with kings_fight_type 0 and server id 0, which selects code 80 in the full
        // overload.
        SendKingsFightRequest(reqType, against_id, bet_user_id, bet_money, 0,0);
    }

   
    public static void SendKingsFightRequest(byte reqType, int against_id, int bet_user_id, int bet_money, byte kings_fight_type)
    {
        // Adds the fight type and forwards with server id 0.
        SendKingsFightRequest(reqType, against_id, bet_user_id, bet_money, kings_fight_type,0);

    }
    public static void SendKingsFightRequest(byte reqType, int against_id, int bet_user_id, int bet_money, byte kings_fight_type,int playerServerId )
    {
        KingsFightRequest request = new KingsFightRequest();
        request.ReqType = reqType;
        request.Against_id = against_id;
        request.Bet_user_id = bet_user_id;
        request.Bet_money = bet_money;
        request.Bet_user_server_id = playerServerId;
        RequestWrapper rw = new RequestWrapper();
        // Fight type 0 selects code 80, and any other value selects 82. The ternary is an int, so
        // it is cast back to byte for requestType.
        rw.requestType = (byte)(kings_fight_type == 0 ? 80 : 82);
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendNewCrossServerKingsFightRequest(byte type, int user_id = -1, int user_id2 = -1, int fight_id = -1,int war_zone =-1,List<long> list = null)
    {
        NewCrossServerKingsFightRequest request = new NewCrossServerKingsFightRequest();
        request.Type = type;
        // Each of the four int arguments uses a negative value as "not given", and its field is
        // set only when the value is 0 or more. For example, user_id 0 is sent, while the default
        // -1 is skipped.
        if (user_id >= 0)
        {
            request.User_id = user_id;        
        }
        if (user_id2 >= 0)
        {
            request.User_id2 = user_id2;      
        }
        if (fight_id >= 0)
        {
            request.Fight_id = fight_id;
        }
        if (war_zone >= 0)
        {
            request.War_zone = war_zone;
        }
        // The player list is attached only when not null, so an empty list is still sent.
        if (list != null)
        {
            request.FightPlayerList = list;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 97;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);       
    }

    /// <summary>
    /// 真诸神宝座
    /// </summary>
    public static void SendNewCrossServerKingsFightRequest16(byte type,int war_qone,int fight_id)
    {
        // Unlike the sentinel-based sender with the same code 97, this sets War_zone and Fight_id
        // unconditionally, so negative values go out as given.
        NewCrossServerKingsFightRequest request = new NewCrossServerKingsFightRequest();
        request.Type = type;
        request.War_zone = war_qone;
        request.Fight_id = fight_id;
 
        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 97;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);       
    }

    public static void SendInheritRequest(byte type, int general_id, int be_general_id, byte inherit_type)
    {
        // The source general, target general and inherit type are all copied as passed.
        InheritRequest request = new InheritRequest();
        request.Type = type;
        request.General_id = general_id;
        request.Be_general_id = be_general_id;
        request.Inherit_type = inherit_type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 81;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendTopRequest(byte type)
    {
        // A single type byte under code 83.
        TopRequest request = new TopRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 83;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendGVGFightRequest(byte reqType, int skillId, byte soliderType,int cellX,int cellY)
    {
        GVGFightRequest request = new GVGFightRequest();
        request.ReqType = reqType;
        // Request type 2 carries a skill id and type 1 carries a soldier type. Other types carry
        // neither, but the cell coordinates are always set.
        if (reqType == 2)
        {
            request.Skill_id = skillId;
        }
        else if (reqType == 1)
        {
            request.SoldierType = soliderType;
        }
        request.Cell_x = cellX;
        request.Cell_y = cellY;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 82;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendInvestitureRequest(byte type, int generalId)
    {
        // Type and general id are sent under code 84.
        InvestitureRequest request = new InvestitureRequest();
        request.Type = type;
        request.General_id = generalId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 84;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendActivationCodesRequest(byte type, string activationCodes)
    {
        // The activation code string is passed through untouched, with no trimming or null check.
        ActivationCodesRequest request = new ActivationCodesRequest();
        request.ReqType = type;
        request.ActivationCodes = activationCodes;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 85;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendArmyAdviserRequest(byte type, int adviserId)
    {
        // This sends the adviser id under code 86. The one-argument SendArmyAdviserRequest builds
        // the same payload type without an id under code 102.
        ArmyAdviserRequest request = new ArmyAdviserRequest();
        request.Type = type;
        request.Army_adviser_id = adviserId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 86;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendNewPlunderRequest(byte type, int user_id, int mapId, string slogan)
    {
        // The user id, map id and slogan are all sent whatever the type.
        NewPlunderRequest request = new NewPlunderRequest();
        request.Type = type;
        request.User_id = user_id;
        request.MapId = mapId;
        request.Slogan = slogan;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 87;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void sendBloodyBattleRequest(byte requestType, params object[] args)
    {
        BloodyBattleRequest request = new BloodyBattleRequest();
        request.ReqType = requestType;

        // Each request type reads a fixed shape from args by unboxing casts. A boxed value must be
        // exactly int, or byte for case 9's second slot, or an InvalidCastException is thrown. Too
        // few arguments throws IndexOutOfRangeException. Types 1, 3, 7 and 10, and any unlisted
        // type, send only ReqType.
        switch (requestType)
        {
            case 1:
                break;
            case 2:
                request.DungeonId = (int)args[0];
                break;
            case 3:
                break;
            case 4:
                request.DungeonId = (int)args[0];
                break;
            case 5:
                request.DungeonId = (int)args[0];
                // For type 5, args must hold three ints in order: dungeon id, map id and dungeon
                // general id. For example, (5, 12, 3, 40) sets all three fields.
                request.DungeonMapID =(int)args[1];
                request.Dungeon_general_id = (int)args[2];
                break;
            case 6:
                request.General_id = (int)args[0];
                break;
            case 7:
                break;
            case 8:
                request.DungeonId = (int)args[0];
                break;
            case 9:
                request.General_id = (int)args[0];
                // The site must be passed as a byte. A literal such as 2 is boxed as int and fails
                // this cast, so callers need to pass (byte)2.
                request.Site = (byte)args[1];
                break;
            case 10:
                break;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 88;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }


    public static void SendPlayerStarBagRequest(byte type, int instance_id, int star_id, int general_id, int synthetize_num, int protection, int wish, bool isBuyProtection, bool isBuyWish, int automatic_num)
    {
        // All ten arguments are copied field for field, with no defaults or type-dependent
        // filtering.
        PlayerStarBagRequest request = new PlayerStarBagRequest();
        request.Type = type;
        request.Instance_id = instance_id;
        request.Star_id = star_id;
        request.General_id = general_id;
        request.Synthetize_num = synthetize_num;
        request.Protection = protection;
        request.Wish = wish;
        request.IsBuyProtection = isBuyProtection;
        request.IsBuyWish = isBuyWish;
        request.Automatic_num = automatic_num;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 89;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendActiveDegreeRequest(byte type)
    {
        // The type goes into ReqType, not Type, under code 90.
        ActiveDegreeRequest request = new ActiveDegreeRequest();
        request.ReqType = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 90;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendTurntableRequest(byte type)
    {
        // As with active degree, the argument fills ReqType.
        TurntableRequest request = new TurntableRequest();
        request.ReqType = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 91;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    /// <summary>
    /// 发送公会请求
    /// </summary>
    public static void SendClanRequest(byte reqType, int clanId, string user_name, string notice, int donate_money, int donate_gold, byte donate_type)
    {
        // Every clan field is sent for every request type, so callers pass placeholders for fields
        // the type does not use.
        ClanRequest request = new ClanRequest();
        request.ReqType = reqType;
        request.Clan_id = clanId;
        request.User_name = user_name;
        request.Notice = notice;
        request.Donate_money = donate_money;
        request.Donate_gold = donate_gold;
        request.Donate_type = donate_type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 92;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendClanRankingRequest(byte type, int clan_id, int clan_ranking_id)
    {
        // The clan id and ranking id accompany the type under code 93.
        ClanRankingRequest request = new ClanRankingRequest();
        request.Type = type;
        request.Clan_id = clan_id;
        request.Clan_ranking_id = clan_ranking_id;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 93;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    /// <summary>
    /// 发送科技系统相关请求
    /// </summary>
    public static void SendTechnologyRequest(byte reqType ,int knowLedgeType)
    {
        // The payload class is ClanKnowledgeRequest, carrying the request type and knowledge type.
        ClanKnowledgeRequest request = new ClanKnowledgeRequest();
        request.ReqType = reqType;
        request.KnowLedgeType = knowLedgeType;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 94;
        rw.request = request;
        QueueCache.instance.sendRequest(rw);
    }

    public static void SendEquipmentWashRequest(byte reqType, int instanceId = 0, THashSet<byte> lockTrough = null,byte m_batchWashLockIndex = 0xFF,byte buyWashStoneShopIndex = 0)
    {
        EquipmentWashRequest request = new EquipmentWashRequest();
        request.ReqType = reqType;
        // Fields depend on reqType. Type 0 sends only ReqType, and every other type adds
        // InstanceId. Types 2 and 4 also attach LockTrough. Types 4 and 5 attach
        // BatchWashLockIndex unless it is the 0xFF sentinel. Type 7 adds BuyWashStoneShopIndex.
        if(reqType != 0)
        {
            request.InstanceId = instanceId;
        }
        if(reqType == 2 || reqType == 4)
        {
            request.LockTrough = lockTrough;
        }
        if(reqType == 4 || reqType ==5)
        {
            // For example, reqType 5 with the default 0xFF index sends only ReqType and
            // InstanceId, while reqType 5 with index 2 also sends BatchWashLockIndex 2.
            if(m_batchWashLockIndex != 0xFF)
            {
                request.BatchWashLockIndex = m_batchWashLockIndex;
            }
        }

        if (reqType == 7)
        {
            request.BuyWashStoneShopIndex = buyWashStoneShopIndex;
        }

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 95;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendClanFightRequest(byte reqType, short targetPointId)
    {
        // Forwards with skill id 0 and ranking type 0.
        SendClanFightRequest(reqType, targetPointId, 0,0);
    }

    public static void SendClanFightRequest(byte reqType, short targetPointId, int skillid, byte ranking_type)
    {
        ClanFightRequest request = new ClanFightRequest();
        request.ReqType = reqType;
        // The target point id is a short, and the skill id and ranking type are always set, even
        // when the short overload supplied zeros.
        request.TargetPointId = targetPointId;
        request.Skillid = skillid;
        request.Ranking_type = ranking_type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 96;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendClanFightRequest() 
    {
    

    }


    /// <summary>
    /// 神兵系统
    /// </summary>
    public static void SendSpecialEquipmentRequest(byte type, int generalid, int debrisId=0)
    {
        // debrisId defaults to 0 and is always assigned, so omitting it sends 0 rather than
        // leaving Debris_id unset.
        SpecialEquipmentRequest request = new SpecialEquipmentRequest();
        request.Type = type;
        request.General_id = generalid;
        request.Debris_id = debrisId;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 98;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendSyceeStoreRequest(byte type, int pos)
    {
        // The position goes out with the type under code 99.
        SyceeStoreRequest request = new SyceeStoreRequest();
        request.Type = type;
        request.Pos = pos;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 99;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendDoorsRequest(byte type)
    {
        // Only the type byte is carried.
        DoorsRequest request = new DoorsRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 100;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendPublicRequest(int functionId, string isData = null, string ssData = null)
    {
        Dictionary<string, int> intParams = null;

        // isData is read as comma-separated key,value pairs with int values. For example,
        // "a,1,b,2" splits into 4 parts, so 2 pairs are added, a=1 and b=2. With an odd count,
        // such as "a,1,b", the trailing key is dropped. A non-numeric value makes int.Parse throw,
        // and a repeated key makes Add throw.
        if (isData != null)
        {
            intParams = new Dictionary<string, int>();
            // An empty string splits to a single element, so the loop runs zero times and the map
            // is empty but not null.
            string[] isArr = isData.Split(',');
            for (int i = 0, len1 = isArr.Length / 2; i < len1; i++)
            {
                intParams.Add(isArr[i * 2], int.Parse(isArr[i * 2 + 1]));
            }
            isArr = null;
            isData = null;
        }

        Dictionary<string, string> stringParams = null;

        // ssData is parsed the same way, but values stay strings. A null argument leaves the
        // corresponding map null in the request.
        if (ssData != null)
        {
            stringParams = new Dictionary<string, string>();
            string[] ssArr = ssData.Split(',');
            for (int j = 0, len2 = ssArr.Length / 2; j < len2; j++)
            {
                stringParams.Add(ssArr[j * 2], ssArr[j * 2 + 1]);
            }
            ssArr = null;
            ssData = null;
        }

        PublicRequest request = new PublicRequest();
        request.FunctionId = functionId;
        request.IntParams = intParams;
        request.StringParams = stringParams;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 101;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

    public static void SendArmyAdviserRequest(byte type)
    {
        // Uses code 102 with only a type, in contrast to sendArmyAdviserRequest, which sends an
        // adviser id under code 86.
        ArmyAdviserRequest request = new ArmyAdviserRequest();
        request.Type = type;

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 102;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }

	public static void SendMiningRequest(byte type = 0, byte win = 0,int id = 0)
	{
		// Every parameter defaults to 0, and all three are assigned unconditionally.
		MiningRequest request = new MiningRequest();
        request.Type = type;
        request.Win = win;
		request.Id = id;

		RequestWrapper rw = new RequestWrapper();
		rw.requestType = 103;
		rw.request = request;

		QueueCache.instance.sendRequest(rw);
	}

    public static void SendSoulStoneSystemRequest(byte type = 0, int kind = 0, int id = 0,int gereralId = 0,int stoneId = 0,int pos = 0)
    {
        // The object initializer copies all six values, including the zero defaults, so omitted
        // arguments go out as 0.
        LivingStoneRequest request = new LivingStoneRequest()
        {
            Type = type, 
            Kind = kind,
            Id = id,
            General_id = gereralId,
            Stone_id = stoneId,
            Pos = pos
        };

        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 104;
        rw.request = request;

        QueueCache.instance.sendRequest(rw);
    }


    public static void SendOtherRequest(byte type, string NewName)
    {
        OtherRequest request = new OtherRequest();
        request.Type = type;
        // Surrounding whitespace is trimmed from the name before sending, so "  abc " becomes
        // "abc". A null name throws on the Trim call before anything is queued.
        request.UserName = NewName.Trim();
        RequestWrapper rw = new RequestWrapper();
        rw.requestType = 105;
        rw.request = request;
        Debug.Log("---------------------" + rw);
        QueueCache.instance.sendRequest(rw);
    
    }
}
