/*
 * Takes queued server responses from QueueCache, one per pass of a coroutine loop, and sends each
 * one to GameCache, to a manager singleton or to a scene viewer. Awake installs a ResponseAdapter
 * on the queue and starts NetData, which calls Update1 on each pass. Update works as a watchdog:
 * it starts NetData again when timeInterval, which every Update1 call sets back to three seconds,
 * runs down to zero. Update1 does nothing while the socket is disconnected. Otherwise it runs an
 * unlock check, passes the wrapper to the robot script, then switches on responseType and casts
 * wrapper.response to the matching class. XiLianInfo handles the equipment-wash responses by their
 * ResType.
 */
using UnityEngine;
using System.Collections;
using com.think.io;
using com.think.messages;
using com.think.manager.dialog;
using System.Collections.Generic;
using com.think.data.cache.lockscene;
using robot;
using com.think.config;
using com.think.data.package.vo.item;
using LitJson;
using Thrift.Protocol;
using com.think.data.cache.player;
using com.think.data.cache.general;
using com.think.data.cache.package;
using com.think.data.cache.task;
using com.think.data.cache.cd;
using com.think.manager.guide;
using com.think.data.function;
using com.think.data.prefab;

/// <summary>
/// A MonoBehaviour so it can run coroutines and receive Update calls. Responses are only handled
/// while an instance sits on an active GameObject, because the whole dispatch loop is driven by
/// Unity's frame loop.
/// </summary>
public class ResponseParser : MonoBehaviour
{
    private float last;
	/// <summary>
	/// Seconds left before Update starts the loop again. Update1 resets it to 3 on every pass, even
	/// passes that handle nothing. It only reaches zero after about three seconds with no pass.
	/// Being public, a value set in the Inspector replaces the initializer, but only for the first
	/// countdown.
	/// </summary>
	public float timeInterval = 3f ;
    /// <summary>
    /// Awake runs once when the component is loaded, before Start. The adapter is set on the shared
    /// QueueCache before the polling coroutine starts, so the queue has its adapter before the
    /// first dequeue.
    /// </summary>
    private void Awake()
    {
        QueueCache.instance.Adapter = new ResponseAdapter();
        StartCoroutine(NetData());
    }
    /// <summary>
    /// Endless polling loop. Each pass makes one Update1 call, which handles at most one queued
    /// response.
    /// </summary>
    IEnumerator NetData()
    {
        while (true)
        {
            Update1();
            // Unity treats a yielded integer like a yielded null, so the loop resumes on the next
            // frame and the number itself adds no delay. At most one response is therefore
            // dispatched per frame by each running loop.
            yield return 3;
        }
    }
    /// <summary>
    /// Watchdog for NetData. If the coroutine stops, for example because a response handler throws
    /// and Unity ends that coroutine, nothing resets timeInterval any more, and this countdown
    /// starts the loop again.
    /// </summary>
    private void Update()
    {

        // Time.deltaTime is the length of the last frame in seconds. Starting from 3, about three
        // seconds of frames without an Update1 call bring the value to zero or below.
        timeInterval -= Time.deltaTime;
        // Zero or below means no pass has run for about three seconds. A new NetData loop is
        // started, and its first pass sets timeInterval back to 3, so this branch runs once per
        // stall rather than on every frame.
        if (timeInterval <= 0)
        {
            StopCoroutine(NetData());
            StartCoroutine(NetData());
        }

    }
    
    /// <summary>
    /// One dispatch step. It resets the watchdog, dequeues one wrapper, runs the unlock check and
    /// the robot hook, then routes the response through the switch. Only NetData calls it.
    /// </summary>
    private void Update1()
    {
        // The reset comes before every early return. The watchdog therefore measures whether the
        // loop is running, not whether messages are arriving, and a quiet or disconnected period
        // does not trigger a restart.
        timeInterval = 3f;
        last = Time.time;
        // While the socket reports disconnected, nothing is dequeued. Responses already in
        // QueueCache wait there until the connection is back.
        if (SocketClient.instance.IsConnected == false ) { return; }
        // One wrapper per step keeps each frame's work bounded. A null wrapper ends the step
        // before any check or dispatch.
        ResponseWrapper wrapper = QueueCache.instance.dequeue();
        if (wrapper == null) return;
        #region 解锁系统检测
        // Response type 1 skips the unlock check. Every other type asks LockSceneManager.isUnlock
        // with the byte 99 as the second argument. When that returns true,
        // SceneManager.UnLockNetData runs before the response itself is dispatched.
        if (wrapper.responseType != 1)
        {
            byte sceneLock = 99;
            bool isOpen = LockSceneManager.instance.isUnlock(wrapper.responseType, sceneLock);
            if (isOpen)
            {
                SceneManager.Instance.UnLockNetData();
            }
        }
        #endregion
        Debug.Log(" --------- rw  : " + wrapper);
        // Every dequeued wrapper reaches RobotScript before the switch, including types that have
        // no case below.
        robot.RobotScript.instance.OperationByResponseWrapper(wrapper);
        Debug.Log(wrapper.responseType + "----------------------------------回执类型");
        // Each case casts wrapper.response to the class that matches responseType. If a wrapper
        // carries a different object under a given type, the cast throws InvalidCastException. A
        // type with no case falls through the switch with no effect beyond the logging above.
        switch (wrapper.responseType)
        {
            #region ServerResponse
		    // Stores the server id, gives the response to the login viewer when one is returned,
		    // and moves on to the server view only for a player with an existing account.
		    case (int)ResponseType.ServerResponse:
                {
	                ServerResponse response = (ServerResponse)wrapper.response;
                    GameCache.server_id = response.Server_id;
	                LoginViewScript viewer = SceneManager.Instance.getSceneViewer<LoginViewScript>(SceneID.LoginView);
	                if (viewer != null)
	                {
	                    viewer.SResponse = response;
	                }
	                // hasOldAccount decides whether this response opens the server view. Without
	                // it, the login flow stays where it is and only the login viewer's SResponse
	                // changes.
	                if (GameCache.hasOldAccount)
	                {
		                SceneManager.Instance.loadScene(SceneID.ServerView);
	                }
		            break;
	            }
	        #endregion
	        #region ServerListResponse
		    // ResType 0 refreshes an existing server list view. ResType 1 opens the player list
		    // view. Any other ResType value is accepted and ignored.
		    case (int)ResponseType.ServerListResponse:
	            {
	                ServerListResponse response = (ServerListResponse)wrapper.response;
	                if (response.ResType == 0)
	                {
	                    //检测一下服务器列表是否存在，存在,刷新
	                    ServerViewScript viewer = SceneManager.Instance.getSceneViewer<ServerViewScript>(SceneID.ServerView);
	                    if (viewer != null)
	                    {
	                        viewer.Response = response;
	                    }
	                }
	                else if (response.ResType == 1)
	                {
	                    // loadScene is called here instead of getSceneViewer, so this response
	                    // opens the player list view rather than only updating it. The null check
	                    // still guards against a null result.
	                    PlayerListView viewer = SceneManager.Instance.loadScene<PlayerListView>(SceneID.PlayerListView);
	                    if (viewer != null)
	                    {
	                        viewer.Response = response;
	                    }
	                }
	                break;
	            }
	            #endregion
		    // The user name and password from the response always go into GameCache. RespType 0
		    // also writes them to PlayerPrefs. Any other RespType hands the response to the e-mail
		    // activation viewer instead.
		    case (int)ResponseType.AccountResponse:
	            {
	                AccountResponse response = (AccountResponse)wrapper.response;
                    GameCache.userName = response.UserName;
                    GameCache.userPassword = response.Password;
                    Debug.Log("----------------------");
	                if (response.RespType == 0)
	                {
                        // Both values go under the keys defined on GameCache, and PlayerPrefs.Save
                        // writes them to storage at once instead of waiting for the application to
                        // quit.
                        PlayerPrefs.SetString(GameCache.USER_NAME_KEY,GameCache.userName);
                        PlayerPrefs.SetString(GameCache.PASS_WORD_KEY,GameCache.userPassword);
                        PlayerPrefs.Save();
	                }
	                else
	                {
	                    ActiveEMailViewer viewer = SceneManager.Instance.getSceneViewer<ActiveEMailViewer>(SceneID.ActiveEMailView);
	                    // "if (viewer)" uses Unity's bool conversion for objects. It is false for
	                    // null and also for a component whose object has been destroyed. The other
	                    // "if (viewer)" checks in this method work the same way.
	                    if (viewer)
	                    {
	                        viewer.Response = response;
	                    }
	                }
	                break;
	            }
            #region LoginResponse
		    // The session id is stored on QueueCache first. It is in place before any request in
		    // this case is queued, including the EnterGame request below.
		    case (int)ResponseType.LoginResponse:
	            {
	                LoginResponse response = (LoginResponse)wrapper.response;
	                QueueCache.instance.SessionId = response.SessionId;
	                // A non-zero ServerId means a game server was picked. The steps run in order:
	                // optional statistics, connect to the host and port in GameCache.sResponse,
	                // disconnect SocketClient, then queue EnterGame. GameCache.sResponse must
	                // already hold the remote server. A ServerId of 0 collects device info
	                // instead.
	                if (response.ServerId != 0)
	                {
                        // The statistics call sends one key, "serverId", and the server id as a
                        // string at the same array index. It runs only when the
                        // StaticsticsSelectGameServer switch is on.
                        if (GameInfo.instance.StaticsticsSelectGameServer) 
                            AndroidGameSdk.enterUI((int)StatisticsType.ChooseServer, new string[] { "serverId" }, new object[] { System.Convert.ToString(response.ServerId) }); 

	                    Utils.ConnectToServer(GameCache.sResponse.Remote_host, GameCache.sResponse.Remote_port);
	                    SocketClient.instance.Disconnect();
	                    RequestWrapper wrapper2;
	                    // Builds the EnterGame request into wrapper2 through an out parameter from
	                    // client type, cached general version and 0, then queues it on QueueCache.
	                    RequestFactory.GetEnterGameRequest(out wrapper2, GameInfo.instance.ClientType, GameCache.generalVersion, 0);
	                    QueueCache.instance.sendRequest(wrapper2);

	                }
	                else
	                {
		                DeviceInfo.GetDeviceInfo();
	                }
	                break;
	            }
	            #endregion
	        #region EnterGameResponse
		    // Sets up the player session after entering the game. It marks the client as in game,
		    // caches the player ids, guide id and clan, and picks the default scene from the guide
		    // id. It then loads the attributes, initialises the guide, and sends the follow-up
		    // requests.
		    case (int)ResponseType.EnterGameResponse:
	            {
	                EnterGameResponse response = (EnterGameResponse)wrapper.response;
	               
	                GameCache.IsInGame = true;
	                GameCache.playerUserid = response.Player.User_id;
	                GameCache.accountId = response.Player.Account_id;
	                GameCache.lastestGuideId = response.Opration_id;
	                GameCache.tempCountryId = response.Player.Clan;
	                // The guide id chooses the start scene. 200 marks a first role. 203 uses
	                // Ui_id, or WorldMap when Ui_id is 0. Any other id uses Ui_id, or ConquerMap
	                // when it is 0. For example, Opration_id 150 with Ui_id 0 gives ConquerMap,
	                // and 203 with Ui_id 0 gives WorldMap.
	                if (GameCache.lastestGuideId == 200)
	                {
	                    GameCache.IsFirstRole = true;
	                }
	                else if (GameCache.lastestGuideId == 203)
	                {
	                    GameCache.IsFirstRole = false;
	                    SceneManager.Instance.defaultSceneId = response.Ui_id;
	                    if (SceneManager.Instance.defaultSceneId == 0)
	                    {
	                        SceneManager.Instance.defaultSceneId = SceneID.WorldMap;
	                    }
	                }
	                else
	                {
	                    GameCache.IsFirstRole = false;
	                    SceneManager.Instance.defaultSceneId = response.Ui_id;
	                    if (SceneManager.Instance.defaultSceneId == 0)
	                    {
	                        SceneManager.Instance.defaultSceneId = SceneID.ConquerMap;
	                    }
	                }
                    // Player attributes are loaded from this response before the guide manager is
                    // initialised. init, initFunctionState and loginSetPreId then run in that
                    // order, all with the same lastestGuideId.
                    com.think.data.cache.player.PlayerManager.instance.UpdateAllAttribute(response);
	                #region 新手
	                com.think.manager.guide.GuideManager.instance.init();
	                com.think.manager.guide.GuideManager.instance.initFunctionState(GameCache.lastestGuideId);
	                com.think.manager.guide.GuideManager.instance.loginSetPreId(GameCache.lastestGuideId);
	                #endregion
	                // Asks RequestFactory for the package operation with arguments 1, 0, 0, 0.
	                // Unlike the EnterGame request above, no wrapper comes back here to be passed
	                // to sendRequest.
	                RequestFactory.GetPackageOperation(1, 0, 0, 0);
                    // A first role overrides whatever default was picked above. For guide id 200
                    // the default scene always ends up as FirstIntroView.
                    if (GameCache.IsFirstRole)
                    {
                        SceneManager.Instance.defaultSceneId = SceneID.FirstIntroView;
                    }
					// Runs after the first-role override, so the lock scene added with style 0 is
					// the final default scene, FirstIntroView for a first role.
					SceneManager.Instance.AddLockScene(SceneManager.Instance.defaultSceneId, 0);//解决新手指引时的锁屏问题 
	                // The statistics call takes a key array and a value array that are matched by
	                // index: eleven keys, eleven values. Adding or removing a key needs the value
	                // at the same position, or every later pair shifts.
	                if (GameInfo.instance.StaticsticsInGame) 
	                {
		                Debug.LogError(response.Player.UserName + "  -----------------------------------------武将");
                        
		                AndroidGameSdk.enterUI((int)StatisticsType.InGame, new string[] { "roleName", "level", "serverId", "createtime", "uid",  "serverName","fightinCapacity", "rankingId", "mapId", "balance", "vipLevel" }, 
		                new object[] { response.Player.UserName, System.Convert.ToString(response.Player.PlayerLevel), System.Convert.ToString(GameCache.server_id), "2013-11-14 10:56:55", GameCache.playerUserid,  GameCache.sResponse.Server_name, response.Player.Fighting_capacity, response.Player.Ranking_id, response.Player.Map_id, response.Player.Gold, response.Player.VipLvl});
	                }
                    break;
	            }
	        #endregion
            #region GeneralResponse
		    // A single general update. Equipment on the body is only logged here. The response
		    // then goes to PackageManager for equipment and to GeneralManager for the general
		    // itself, in that order.
		    case (int)ResponseType.GeneralResponse:
	            {
	                GeneralResponse response = (GeneralResponse)wrapper.response;
	                if (response.EquipmentOnBody != null)
	                {
		                Debug.LogError(response.Name + "  -----------------------------------------武将装备 : " );
	                    for (int i = 0, cnt = response.EquipmentOnBody.Count; i < cnt; i++)
	                    {
		                    Debug.LogError(response.EquipmentOnBody[i]);
	                    }
	                }
	                // Equipment is applied to the package cache before GeneralManager updates the
	                // general.
	                com.think.data.cache.package.PackageManager.instance.UpdateGeneralEquip(response);
	                com.think.data.cache.general.GeneralManager.instance.UpdateGeneral(response);
	                break;
	            }
	        #endregion
		    // A full general list. Apart from logging equipment, it sets up GeneralManager and
		    // then sends two follow-up requests, one for the player's cities and one for activity
		    // quests.
		    case (int)ResponseType.GeneralListResponse:

                {
                    GeneralListResponse response = (GeneralListResponse)wrapper.response;
                    for (int i = 0, cnt = response.GeneralList.Count; i < cnt; i++)
                    {
                        GeneralResponse response_1 = response.GeneralList[i];
                        if (response_1.EquipmentOnBody != null)
                        {
                            Debug.LogError(response_1.Name + "  -----------------------------------------武将装备 : ");
                            for (int j = 0, cnt_j = response_1.EquipmentOnBody.Count; j < cnt_j; j++)
                            {
                                Debug.LogError(response_1.EquipmentOnBody[j]);
                            }
                        }
                    }
                    // The general list is set up before the follow-up requests go out.
                    GeneralManager.instance.InitGeneralList(response);

	                RequestWrapper wrapper1;
	                // Requests the player's cities with arguments 0, 0. The PlayerCityResponse
	                // that answers it fills GameCache.playerCities, and the ConstructResponse case
	                // does nothing until that cache is set.
	                RequestFactory.GetPlayerCityRequest(out wrapper1, 0, 0);
	                QueueCache.instance.sendRequest(wrapper1);

                    // Requests quests of the TaskManager.TASK_Activity kind. The answer is handled
                    // by the quest cases, which update TaskManager.
                    RequestFactory.GetQuestRequest(0, TaskManager.TASK_Activity, 0);		
	                break;
	            }
	        #region PlayerBagResponse
		    // Sets up the whole bag in PackageManager. The single-item and list cases further down
		    // update entries of this bag.
		    case (int)ResponseType.PlayerBagResponse:
	            {
	                PlayerBagResponse response = (PlayerBagResponse)wrapper.response;
	                PackageManager.instance.InitBagList(response);
	                break;
	            }
	            #endregion
	        // Only the nested BagResponse of the intensify result is used, to update that one item
	        // in the package cache.
	        case (int)ResponseType.EquipmentIntensifyResponse:
	            {
	                EquipmentIntensifyResponse response = (EquipmentIntensifyResponse)wrapper.response;
	                PackageManager.instance.UpdateItem(response.BagResponse);
	                break;
                }
	        #region PlayerKnowledgeResponse
		    // The full knowledge list goes to the knowledge viewer under the HouseView scene id,
		    // through its plural Knowledges property.
		    case (int)ResponseType.PlayerKnowledgeResponse:
	            {
	                PlayerKnowledgeResponse response = (PlayerKnowledgeResponse)wrapper.response;
	                KnowledgeViewScript viewer = SceneManager.Instance.getSceneViewer<KnowledgeViewScript>(SceneID.HouseView);
	                if (viewer != null)
	                {
	                    viewer.Knowledges = response;
	                }
	                break;
	            }
	            #endregion
	        // A single upgrade result goes to the same HouseView viewer, but through the singular
	        // Knowledge property.
	        case (int) ResponseType.PlayerKnowledgeUpgradeResponse:
	            {
	                PlayerKnowledgeUpgradeResponse response = (PlayerKnowledgeUpgradeResponse) wrapper.response;
	                KnowledgeViewScript viewer = SceneManager.Instance.getSceneViewer<KnowledgeViewScript>(SceneID.HouseView);
	                if (viewer != null)
	                {
	                    viewer.Knowledge = response;
	                }
	                break;
	            }
	        // A batch of bag changes. PackageManager.UpdateBagPackageItem takes the ItemsList here
	        // and a single response in the next case.
	        case (int)ResponseType.PlayerBagItemsUpdateListResponse:
	            {
	                PlayerBagItemsUpdateListResponse response = (PlayerBagItemsUpdateListResponse)wrapper.response;
	                PackageManager.instance.UpdateBagPackageItem(response.ItemsList);
	                break;
	            }
	        // A single bag item change goes through the single-item UpdateBagPackageItem overload.
	        case (int)ResponseType.PlayerBagItemUpdateResponse:
	            {
	                PlayerBagItemUpdateResponse response = (PlayerBagItemUpdateResponse)wrapper.response;
	                PackageManager.instance.UpdateBagPackageItem(response);
	                break;
	            }
		    // A full BagResponse is handed to PackageManager.UpdateBagResponse. XiLianInfo also
		    // uses this call for wash results.
		    case (int)ResponseType.BagResponse:
	            {
	                BagResponse response = (BagResponse)wrapper.response;
	                PackageManager.instance.UpdateBagResponse(response);
	                break;
	            }
	        // The fight result is stored in GameCache.fightResp first, because
	        // processFightResponse takes no argument. After this case the cache holds the result.
	        case (int)ResponseType.PlayerFightResponse:
	            {
	                PlayerFightResponse response = (PlayerFightResponse)wrapper.response;
	                GameCache.fightResp = response;
	                SceneManager.Instance.processFightResponse();
	                break;
	            }
		    // Routes a warning by its Type. Type 6 adds help text to the conquer map viewer, else
		    // to the dungeon viewer, else to a static list. Type 99 opens OhYeahView with the text
		    // as its description. Any other Type becomes the dialog warning.
		    case (int)ResponseType.WarningResponse:
	            {
	                WarningResponse response = (WarningResponse)wrapper.response;
	                if (response.Type == 6)
	                {
	                    ConquerMapViewScript viewer = SceneManager.Instance.getSceneViewer<ConquerMapViewScript>(SceneID.ConquerMap);
	                    if (viewer == null)
	                    {
		                    DungeonViewScript viewer2 = SceneManager.Instance.getSceneViewer<DungeonViewScript>(SceneID.Dungeon);
		                    if(viewer2 == null)
		                    {
		                        // When neither map viewer is returned, the text is kept in the
		                        // static HelpMMScript.listTips, so it is not lost while those
		                        // scenes are closed.
		                        HelpMMScript.listTips.Add(response.WarningContent);
		                    }
		                    else
		                    {
		                        viewer2.AddHelpMM(response.WarningContent);
		                    }
	                    }
	                    else
	                    {
	                        viewer.AddHelpMM(response.WarningContent);
	                    }
	                }
	                else if (response.Type == 99)
	                {
	                    OhYeahView viewer = SceneManager.Instance.loadScene<OhYeahView>(SceneID.OhYeahView);
	                    if (viewer)
	                    {
	                        // The reward name is cleared and the warning text becomes the
	                        // description, so the view shows no stale reward name from an earlier
	                        // use.
	                        viewer.RewardName = string.Empty;
	                        viewer.RewardDesc = response.WarningContent;
	                    }
	                }
	                else
	                {
	                    // The warning is handed to DialogManager, and the WeiPai viewer, if
	                    // present, gets its colliders switched back on.
	                    DialogManager.instance.Warning = response;
	                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                    if (viewer)
	                    {
	                        viewer.ColliderEnable(true);
	                    }
	                }
	                break;
	            }

		    // Replaces one building in the cached city list with the updated response, matched by
		    // ConstructType. Nothing happens until a PlayerCityResponse has filled
		    // GameCache.playerCities, and the building info viewer is updated only in that case
		    // too.
		    case (int)ResponseType.ConstructResponse:
	            {
	                ConstructResponse response = (ConstructResponse)wrapper.response;
	                #region 解锁系统检测
	                if (GameCache.playerCities != null)
	                {
	                    // foreach cannot assign to its loop item, so i counts positions by hand
	                    // and the write goes through the indexer. With types [1, 2, 5] and an
	                    // incoming type 2, the match is at i = 1 and slot 1 is replaced.
	                    int i = 0;
	                    foreach (ConstructResponse item in GameCache.playerCities.ConstructResponseList)
	                    {
	                        if (response.ConstructType == item.ConstructType)
	                        {
	                            GameCache.playerCities.ConstructResponseList[i] = response;
	                            // Breaking right after the write stops the foreach from moving on
	                            // after the list has changed. A ConstructType not found in the
	                            // list is not added.
	                            break;
	                        }
	                        i++;
	                    }
                        BuildInfoViewScript viewer = SceneManager.Instance.getSceneViewer<BuildInfoViewScript>(SceneID.BuildInfoView);
                        if (viewer != null)
                        {
                            viewer.Response = response;
                        }
	                }
	                break;

	                #endregion
	            }
		    // The whole city list in GameCache is replaced. ConstructResponse later updates single
		    // entries in it.
		    case (int)ResponseType.PlayerCityResponse:
	            {
	                PlayerCityResponse response = (PlayerCityResponse)wrapper.response;
	                GameCache.playerCities = response;
	                break;
	            }
	        #region CDTimeResponse
		    // A single cooldown is updated in CDTimeManager. The collect and ranking cases also
		    // pass their nested cooldowns to the same method.
		    case (int)ResponseType.CDTimeResponse:
	            {
	                CDTimeResponse response = (CDTimeResponse)wrapper.response;
	                com.think.data.cache.cd.CDTimeManager.instance.UpdateCDTimeResponse(response);
	                break;
	            }
	        #endregion
	        #region CDTimeListResponse
		    // The full cooldown list is set up in CDTimeManager.
		    case (int)ResponseType.CDTimeListResponse:
                {
	                CDTimeListResponse response = (CDTimeListResponse)wrapper.response;
                    com.think.data.cache.cd.CDTimeManager.instance.InitCdTimeList(response);
                    break;
                }
	            #endregion
		    // Only successful results change GeneralManager. A successful recruit adds the
		    // returned general, and a successful dismissal removes the general by General_id. A
		    // failed result changes nothing.
		    case (int)ResponseType.RecruitGeneralResponse:
	            {
	                RecruitGeneralResponse response = (RecruitGeneralResponse)wrapper.response;
	                if (response.IsRecruit && response.IsSuccess)
	                {
	                    GeneralManager.instance.AddGeneral(response.General);
	                }
	                else if(!response.IsRecruit && response.IsSuccess)
	                {
	                    GeneralManager.instance.RemoveGeneral(response.General_id);
	                }
                    
	                break;
	            }
	            #region confirmation
		    // The confirmation is handed to DialogManager through its Confirm property.
		    case (int)ResponseType.ConfirmmationResponse:
                {
                    ConfirmmationResponse response = (ConfirmmationResponse)wrapper.response;
                    DialogManager.instance.Confirm = response;
                    break;
                }
	            #endregion
		    // The battle arrangement list goes to the matrix viewer under ArrangementView, if one
		    // is returned.
		    case (int)ResponseType.EmbattleListResponse:
	            {
	                EmbattleListResponse response = (EmbattleListResponse)wrapper.response;
	                MatrixViewScript viewer = SceneManager.Instance.getSceneViewer<MatrixViewScript>(SceneID.ArrangementView);
	                if (viewer != null)
	                {
	                    viewer.EmbattleListResponse = response;
	                }
	                break;
	            }
		    // One player attribute is passed with its int, long and string values together.
		    // PlayerManager.UpdateAttribute receives all three with the attribute id.
		    case (int)ResponseType.UpdatePlayerAttributeResponse:
	            {
	                UpdatePlayerAttributeResponse response = (UpdatePlayerAttributeResponse)wrapper.response;
	                PlayerManager.instance.UpdateAttribute(
                        response.Attribute_id,
                        response.Attribute_value,
                        response.Attribute_value_long,
                        response.Attribute_str
                        );
	                break;
	            }
		    // A batch of player attributes goes to the UpdateAttribute overload that takes the
		    // whole response.
		    case (int)ResponseType.UpdatePLayerAttributeListResponse:
	            {
	                UpdatePLayerAttributeListResponse response = (UpdatePLayerAttributeListResponse)wrapper.response;
	                PlayerManager.instance.UpdateAttribute(response);
	                break;
	            }
	        // The static unlock count PlayerBagUnLoackMaxNum is set from Index before either bag
	        // view's UpdateUnLock is called. Both bag viewers are refreshed when present.
	        case (int) ResponseType.BagOpenCellResponse:
	            {
	                BagOpenCellResponse response = (BagOpenCellResponse) wrapper.response;
	                PackageManager.PlayerBagUnLoackMaxNum = response.Index;
	                PackageViewScript viewer = SceneManager.Instance.getSceneViewer<PackageViewScript>(SceneID.PackageView);
	                if (viewer != null)
	                {
	                    viewer.UpdateUnLock();
	                }
	                NewPackageBagViewer viewer2 = SceneManager.Instance.getSceneViewer<NewPackageBagViewer>(SceneID.NewPackageView);
	                if (viewer2 != null)
	                {
	                    viewer2.UpdateUnLock();
	                }
	                break;
	            }
            // The wash-point result goes to the culture viewer's UpdateView, if that viewer is
            // returned.
            case (int)ResponseType.PlayerWashPointResponse:
                {
                    PlayerWashPointResponse response = (PlayerWashPointResponse) wrapper.response;

                    CultureViewScript viewer = SceneManager.Instance.getSceneViewer<CultureViewScript>(SceneID.PointWashView);
                    if (viewer != null)
                    {
                        viewer.UpdateView(response);
                    }
                    break;
                }
		    // A general attribute change goes to GeneralManager.UpdateGeneral, the same method
		    // used by the other general update cases.
		    case (int)ResponseType.UpdateGeneralAttributeResponse:
                {
                    UpdateGeneralAttributeResponse response = (UpdateGeneralAttributeResponse)wrapper.response;
                    GeneralManager.instance.UpdateGeneral(response);
                    break;
                }
	        // The legion fight result is stored in GameCache before the PvP view is loaded, so it
	        // is already in the cache when the scene opens.
	        case (int)ResponseType.LegionFightResponse:
	            {
	                LegionFightResponse response = (LegionFightResponse)wrapper.response;
	                GameCache.legionFightResponse = response;
	                SceneManager.Instance.loadScene(SceneID.PvpView);
	                break;
	            }
	        // A dungeon model entry. The new dungeon map viewer gets it as MapModeResponse.
	        // Otherwise it is merged into the cached dungeon map when the dungeon ids match,
	        // pushed to DungeonViewScript, and then also given to DungeonViewer.
	        case (int)ResponseType.DungeonModelResponse:
	            {
	                DungeonModelResponse response = (DungeonModelResponse)wrapper.response;
                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.MapModeResponse = response;
                        }
                    }
                    else
                    {
                        #region Data
                        // The merge runs only when a dungeon map is cached and this entry belongs
                        // to its current dungeon. Entries for another dungeon skip the merge but
                        // still reach DungeonViewer below.
                        if (GameCache.dungeonMapResponse != null && response.DungeonId == GameCache.dungeonMapResponse.CurrentDungeonId)
                        {
                            //更新数据
                            bool exit = false;
                            // Replaces the entry with the same DungeonMapID, or appends it. With
                            // cached ids [11, 12], an incoming 12 replaces index 1 and an incoming
                            // 13 is added at the end.
                            for (int i = 0; i < GameCache.dungeonMapResponse.DungeonModelResponseList.Count; i++)
                            {
                                if (response.DungeonMapID == GameCache.dungeonMapResponse.DungeonModelResponseList[i].DungeonMapID)
                                {
                                    GameCache.dungeonMapResponse.DungeonModelResponseList[i] = response;
                                    exit = true;
                                    break;
                                }
                            }
                            if (!exit)
                            {
                                GameCache.dungeonMapResponse.DungeonModelResponseList.Add(response);
                            }
                            DungeonViewScript editor = SceneManager.Instance.getSceneViewer<DungeonViewScript>(SceneID.Dungeon);
                            if (editor)
                            {
                                editor.DungeonResponse = response;
                            }
                        }
                        #endregion
                        #region 副本具体信息界面
                        // Runs whether or not the merge above took place. Both the
                        // DungeonViewScript and DungeonViewer lookups use SceneID.Dungeon, each
                        // with its own type.
                        DungeonViewer viewer = SceneManager.Instance.getSceneViewer<DungeonViewer>(SceneID.Dungeon);
                        if (viewer != null)
	                    {
	                        viewer.DungeonModelResponse = response;
	                    }
                            #endregion
                    }
	                break;
	            }
	        // A whole dungeon map. The new dungeon viewer gets it directly. Otherwise it replaces
	        // GameCache.dungeonMapResponse, the list that DungeonModelResponse merges into, and
	        // the dungeon viewers are refreshed.
	        case (int)ResponseType.DungeonMapResponse:
	            {
	                DungeonMapResponse response = (DungeonMapResponse)wrapper.response;

                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.Response = response;
                        }
                    }
                    else
                    {
                        #region Data
                        // The cache is written before initViewInfo, which takes no argument, so
                        // the dungeon view is rebuilt after the new map is already in GameCache.
                        GameCache.dungeonMapResponse = response;
                        DungeonViewScript editor = SceneManager.Instance.getSceneViewer<DungeonViewScript>(SceneID.Dungeon);
                        if (editor != null)
                        {
                            editor.initViewInfo();
                        }
                        #endregion

                        #region 副本具体信息界面
                        DungeonViewer viewer = SceneManager.Instance.getSceneViewer<DungeonViewer>(SceneID.Dungeon);
                        if (viewer != null)
                        {
                            viewer.Response = response;
                        }
                        #endregion
                    }
	                break;
	            }
		    // A single dungeon general model goes to PointModeResponse on the new dungeon viewer,
		    // or to UpdateDungeonGeneral on the level introduction viewer.
		    case (int)ResponseType.DungeonGeneralModelResponse:
	            {
                    DungeonGeneralModelResponse response = (DungeonGeneralModelResponse)wrapper.response;
                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.PointModeResponse = response;
                        }
                    }
                    else
                    {
                        NormalLevelView viewer = SceneManager.Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
                        if (viewer)
                        {
                            viewer.UpdateDungeonGeneral(response);
                        }
                    }
	                break;
	            }
            #region DungeonGeneralListResponse
            // The dungeon general list goes to GeneralListResponse on the new dungeon viewer, or
            // to DungeonList on the level introduction viewer. IsNewDungeon decides which one.
            case (int)ResponseType.DungeonGeneralListResponse:
                {
                    DungeonGeneralListResponse response = (DungeonGeneralListResponse)wrapper.response;
                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.GeneralListResponse = response;
                        }
                    }
                    else
                    {
	                    NormalLevelView viewer = SceneManager.Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
	                    if (viewer != null)
	                    {
	                        viewer.DungeonList = response;
	                    }
                    }
	                break;
	            }

                #endregion
	        // The GVE list is stored in GameCache first, then the group scene is loaded, so the
	        // list is in the cache when the scene opens.
	        case (int)ResponseType.Player_GVE_InfoListResponse:
	            {
	                Player_GVE_InfoListResponse response = (Player_GVE_InfoListResponse)wrapper.response;
	                GameCache.gveInfoResponse = response;
	                SceneManager.Instance.loadScene(SceneID.GroupView);
	                break;
	            }
	        // A single GVE entry is pushed to the group viewer, if one is returned.
	        case (int)ResponseType.Player_GVE_InfoResponse:
	            {
	                Player_GVE_InfoResponse response = (Player_GVE_InfoResponse)wrapper.response;
	                GroupViewScript viewer = SceneManager.Instance.getSceneViewer<GroupViewScript>(SceneID.GroupView);
	                if (viewer != null)
	                {
	                    viewer.ListInfoResponse = response;
	                }
	                break;
	            }
		    case (int)ResponseType.GVE_DissolutionResponse:
	            {
	                GVE_DissolutionResponse response = (GVE_DissolutionResponse)wrapper.response;
	                GroupViewScript viewer = SceneManager.Instance.getSceneViewer<GroupViewScript>(SceneID.GroupView);
	                if (viewer != null)
	                {
	                    // The instance id is passed with a bool that is true only when the
	                    // response Type is 1.
	                    viewer.Dissolution(response.Instance_id, response.Type == 1);
	                }
	                break;
	            }
		    // The nested cooldown is applied to CDTimeManager before and apart from the viewer
		    // check, so the cooldown stays current even when the collection view is not present.
		    case (int)ResponseType.CollectResponse:
	            {
	                CollectResponse response = (CollectResponse)wrapper.response;
	                com.think.data.cache.cd.CDTimeManager.instance.UpdateCDTimeResponse(response.CdTimeResponse);
	                CollectionViewScript viewer = SceneManager.Instance.getSceneViewer<CollectionViewScript>(SceneID.CollectView);
	                if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
	        // One training entry goes to the training viewer's Response.
	        case (int)ResponseType.PlayerTrainResponse:
	            {
	                PlayerTrainResponse response = (PlayerTrainResponse)wrapper.response;
	                TrainView viewer = SceneManager.Instance.getSceneViewer<TrainView>(SceneID.TrainingView);
	                if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
	                
	                break;
	             }
	        // Type 9 goes to the training square viewer, marked by the existing comment. Every
	        // other Type goes to the plural Responses property of the regular training viewer.
	        case (int)ResponseType.PlayerTrainListResponse:
	            {
	                PlayerTrainListResponse response = (PlayerTrainListResponse)wrapper.response;
	                if (response.Type == 9)//修炼广场
	                {
	                    TrainSquartView viewer = SceneManager.Instance.getSceneViewer<TrainSquartView>(SceneID.TrainingSquartView);
	                    if (viewer)
	                    {
	                        viewer.TrainResponse = response;
	                    }
	                }
	                else
	                {
	                    TrainView viewer = SceneManager.Instance.getSceneViewer<TrainView>(SceneID.TrainingView);
	                    if (viewer)
	                    {
	                        viewer.Responses = response;
	                    }
	                }

	                break;
	            }
	        // The same viewer type is looked up under two scene ids, DungeonAutoFight first and
	        // then DungeonFight. The result goes to whichever one is found first.
	        case (int)ResponseType.DungeonFightResponse:
	            {
	                DungeonFightResponse response = (DungeonFightResponse) wrapper.response;
	                DungeonAutoFightViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonAutoFightViewScript>(SceneID.DungeonAutoFight);
	                if (viewer == null)
	                {
	                    viewer = SceneManager.Instance.getSceneViewer<DungeonAutoFightViewScript>(SceneID.DungeonFight);
	                }
	                if (viewer)
	                {
	                    viewer.FResponse = response;
	                }
	                break;
	            }
		    // The conscription result goes to the soldier collection viewer, if one is returned.
		    case (int)ResponseType.ConscriptResponse:
	            {
	                ConscriptResponse response = (ConscriptResponse)wrapper.response;

	                CollectSoliderViewScript viewer = SceneManager.Instance.getSceneViewer<CollectSoliderViewScript>(SceneID.CollectSolider);
	                if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
		    // Five fields of the food response are passed separately to the domain viewer's
		    // initInfo: multiple, trade volume, maximum trade volume, applanet and market.
		    case (int)ResponseType.FoodResponse:
	            {
	                FoodResponse response = (FoodResponse)wrapper.response;
	                GarinViewScript viewer = SceneManager.Instance.getSceneViewer<GarinViewScript>(SceneID.DomainView);
	                if (viewer != null)
	                {
	                    viewer.initInfo(response.Multiple, response.TradeVolume, response.MaxTradeVolume,
						    response.Applanet, response.Market);
	                }
	                break;
	            }
		    // Updates one quest in TaskManager.
		    case (int)ResponseType.QuestResponse:
	            {
	                QuestResponse response = (QuestResponse)wrapper.response;
	                TaskManager.instance.UpdateQuest(response);
	                break;
	            }
		    // Updates the progress of one quest in TaskManager.
		    case (int)ResponseType.QuestProgressResponse:
	            {
	                QuestProgressResponse response = (QuestProgressResponse)wrapper.response;
	                TaskManager.instance.UpdateQuestInfo(response);
	                break;
	            }
		    // The quest list is assigned to TaskManager.Response as a whole, not merged.
		    case (int)ResponseType.QuestListResponse:
	            {
	                QuestListResponse response = (QuestListResponse)wrapper.response;
	                TaskManager.instance.Response = response;
	                break;
	            }
		    // The ranking goes to the arena viewer if present. Its nested cooldown is applied to
		    // CDTimeManager in every case.
		    case (int)ResponseType.RankingResponse:
	            {
	                RankingResponse response = (RankingResponse)wrapper.response;
	                ArenaViewScript viewer = SceneManager.Instance.getSceneViewer<ArenaViewScript>(SceneID.PvpMain);
	                if (viewer)
	                {
	                    viewer.Response = response;
	                }
                    CDTimeManager.instance.UpdateCDTimeResponse(response.CdTime);
	                break;
	            }
		    // Quest notifications go to TaskManager.NotifyResponse.
		    case (int)ResponseType.QuestNotifyResponse:
	            {
	                QuestNotifyResponse response = (QuestNotifyResponse)wrapper.response;
	                TaskManager.instance.NotifyResponse = response;
	                break;
	            }
		    // Hero rankings go to the lower-case response field of the heroes arena viewer.
		    case (int)ResponseType.HeroRankingResponse:
	            {
	                HeroRankingResponse response = (HeroRankingResponse)wrapper.response;
	                ArenaHeroesScript viewer = SceneManager.Instance.getSceneViewer<ArenaHeroesScript>(SceneID.HeroRanking);
	                if (viewer != null)
	                {
	                    viewer.response = response;
	                }
	                break;
	            }
		    // Synthesis material data goes to PackageManager.UpdateItemSynthesizeMaterial.
		    case (int)ResponseType.ItemSynthesizeMaterialResponse:
	            {
	                ItemSynthesizeMaterialResponse response = (ItemSynthesizeMaterialResponse)wrapper.response;
	                PackageManager.instance.UpdateItemSynthesizeMaterial(response);
	                break;
	            }
		    // The boss dungeon general list goes to the hero level viewer under
		    // HeroMapIntroduceView.
		    case (int)ResponseType.BossDungeonGeneralListResponse:
	            {
	                BossDungeonGeneralListResponse response = (BossDungeonGeneralListResponse)wrapper.response;
	                HerolLevelView viewer = SceneManager.Instance.getSceneViewer<HerolLevelView>(SceneID.HeroMapIntroduceView);
	                if (viewer)
	                {
	                    viewer.BossDungeonListResponse = response;
	                }
	                break;
	            }
		    // A single boss dungeon general goes to the same hero level viewer through
		    // BossDungeonResponse.
		    case (int)ResponseType.BossDungeonGeneralResponse:
	            {
	                BossDungeonGeneralResponse response = (BossDungeonGeneralResponse)wrapper.response;
	                HerolLevelView viewer = SceneManager.Instance.getSceneViewer<HerolLevelView>(SceneID.HeroMapIntroduceView);
	                if (viewer)
	                {
	                    viewer.BossDungeonResponse = response;
	                }
	                break;
	            }
		    // In the new dungeon view only the nested DungeonGeneralModelResponse is used, through
		    // the same PointModeResponse property as the model case above. The old level view gets
		    // the whole response through another UpdateDungeonGeneral overload.
		    case (int)ResponseType.DungeonGeneralResponse:
	            {
                    DungeonGeneralResponse response = (DungeonGeneralResponse)wrapper.response;
                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.PointModeResponse = response.DungeonGeneralModelResponse;
                        }
                    }
                    else
                    {
	                    NormalLevelView viewer = SceneManager.Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
	                    if (viewer != null)
	                    {
	                        viewer.UpdateDungeonGeneral(response);
	                    }
                    }
	                break;
	            }
		    // The ordnance merchant data goes to the WeiPai viewer's
		    // UpdateOrdnanceBusinessmanResponse.
		    case (int)ResponseType.OrdnanceBusinessmanResponse:
	            {
	                OrdnanceBusinessmanResponse response = (OrdnanceBusinessmanResponse)wrapper.response;
	                WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                if (viewer != null)
	                {
	                    viewer.UpdateOrdnanceBusinessmanResponse(response);
	                }
	                break;
	            }
	        // ContainerType 1 adds the ordnance to the WeiPai viewer, and any other value adds it
	        // to the WeiPai package viewer. The exclusive ordnance viewer also gets it as
	        // TempOrdnanceResponse in either case.
	        case (int)ResponseType.OrdnanceBagResponse:
	            {
	                OrdnanceBagResponse response = (OrdnanceBagResponse)wrapper.response;
	                if (response.ContainerType == 1)
	                {
	                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                    if (viewer)
	                    {
	                        viewer.AddOrdnanceBagResponse(response);
	                    }
	                }
	                else
	                {
	                    WeiPaiPackageViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiPackageViewScript>(SceneID.WeiPaiPackageView);
	                    if (viewer)
	                    {
	                        viewer.AddOrdnanceBagResponse(response);
	                    }
	                }
	                ExclusiveOrdnanceViewScript viewer2 = SceneManager.Instance.getSceneViewer<ExclusiveOrdnanceViewScript>(SceneID.ExclusiveOrdnance);
	                if (viewer2)
	                {
	                    viewer2.TempOrdnanceResponse = response;
	                }
	                break;
	            }
	        // Like the bag case above, but the choice uses the response's Type field rather than
	        // ContainerType. 1 means the WeiPai viewer, anything else the package viewer.
	        case (int)ResponseType.PlayerOrdnanceBagResponse:
	            {
	                PlayerOrdnanceBagResponse response = (PlayerOrdnanceBagResponse)wrapper.response;
	                if (response.Type ==1)
	                {
	                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                    if (viewer != null)
	                    {
	                         viewer.Response = response;
	                    }
	                }
	                else
	                {
	                    WeiPaiPackageViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiPackageViewScript>(SceneID.WeiPaiPackageView);
                        if (viewer != null)
                        {
                            viewer.Response = response;
                        }
	                }
	                break;
	            }
	        // ContainerType 1 removes from the WeiPai viewer, passing the flags true and false.
	        // Any other value removes from the package viewer with the single-argument overload.
	        case (int)ResponseType.DeletePlayerOrdnanceResponse:
	            {
	                DeletePlayerOrdnanceResponse response = (DeletePlayerOrdnanceResponse)wrapper.response;
	                if (response.ContainerType == 1)
	                {
	                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                    if (viewer)
	                    {
	                        viewer.DelPlayerOrdnanceResponse(response, true, false);
	                    }
	                }
	                else
	                {
	                    WeiPaiPackageViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiPackageViewScript>(SceneID.WeiPaiPackageView);
	                    if (viewer)
	                    {
	                        viewer.DelPlayerOrdnanceResponse(response);
	                    }
	                }
	                break;
	            }
	        // The exchangeable ordnance list goes to WeiPaiViewScript1 under the WeiPaiTan scene
	        // id.
	        case (int)ResponseType.ListExchangeOrdnanceResponse:
	            {
                    ListExchangeOrdnanceResponse response = (ListExchangeOrdnanceResponse)wrapper.response;
                    WeiPaiViewScript1 viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript1>(SceneID.WeiPaiTan);
                    if (viewer != null)
                    {
                        viewer.Response = response;
                    }
                    break;
                }
	        // A batch removal uses the same ContainerType split. The WeiPai viewer gets the
	        // response as DelListResponse, and the package viewer gets it through a method call.
	        case (int)ResponseType.ListDeletePlayerOrdnanceResponse:
	            {
	                ListDeletePlayerOrdnanceResponse response = (ListDeletePlayerOrdnanceResponse)wrapper.response;
	                if (response.ContainerType == 1)
	                {
	                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
	                    if (viewer)
	                    {
	                        viewer.DelListResponse = response;
	                    }
	                }
	                else
	                {
	                    WeiPaiPackageViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiPackageViewScript>(SceneID.WeiPaiPackageView);
	                    if (viewer)
	                    {
	                        viewer.DelListPlayerOrdnanceResponse(response);
	                    }
	                }
	                break;
	            }
	        // The YiJian result goes to the WeiPai viewer's YiJianReResponse.
	        case (int)ResponseType.PlayerYiJianOrdnanceBagResponse:
	            {
                    PlayerYiJianOrdnanceBagResponse response = (PlayerYiJianOrdnanceBagResponse)wrapper.response;
                    WeiPaiViewScript viewer = SceneManager.Instance.getSceneViewer<WeiPaiViewScript>(SceneID.WeiPaiView);
                    if (viewer != null)
                    {
                        viewer.YiJianReResponse = response;
                    }
	                break;
	            }
            // The target viewer is looked up by the UiID in the response, with no type. A tip
            // object is built only when content or icon is present. When both are null, appendTip
            // receives null.
            case (int)ResponseType.UIHintResponse:
		    {
			    UIHintResponse response = (UIHintResponse)wrapper.response;
			    SceneViewer viewer = SceneManager.Instance.getSceneViewer(response.UiID);
			    if(viewer != null)
			    {
				    TipScript.TipMessage tip = null;
				    if(response.WarningContent != null || response.Icon != null)
				    {
					    tip = new TipScript.TipMessage();
					    tip.label = response.WarningContent;
					    tip.spriteName = response.Icon;
					    tip.index = response.Index;
				    }
				    viewer.appendTip(tip);
			    }
                break;
            }
            #region ActiveteListResponse
		    // The case label is ActiveteListResponse, but the payload is cast to
		    // ListActivityResponse.
		    case (int)ResponseType.ActiveteListResponse:
	            {
	                ListActivityResponse response = (ListActivityResponse)wrapper.response;
	                ActiveteListViewScript viewer = SceneManager.Instance.getSceneViewer<ActiveteListViewScript>(SceneID.ActiveteListView);
                    if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
                    
	                break;
	            }
	            #endregion
	        #region BossFightMenuResponse
		    // If the boss fight view is present, it gets the menu at once. Otherwise the menu is
		    // kept in GameCache and a lock scene entry for BossFight with style 8 is queued. The
		    // synopsis and player-count cases below follow the same pattern.
		    case (int)ResponseType.BossFightMenuResponse:
	            {
	                BossFightMenuResponse response = (BossFightMenuResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.BossFightMenu = response;
	                }
	                else
	                {
	                    GameCache.bossFightMenuResponse = response;
	                    LockSceneItem item = new LockSceneItem();
	                    item.SceneId = SceneID.BossFight;
	                    item.Style = 8;
	                    SceneManager.Instance.AddLockScene(item);
	                }
	                break;
	            }
	            #endregion
	        #region BossFightResponse
		    // RealHP is set from Boss_hp before SetHp(true) is called, so the HP display is
		    // updated after the new value is in place.
		    case (int)ResponseType.BossFightResponse:
	            {
	                BossFightResponse response = (BossFightResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.bossFightInfo.Response = response;
	                    viewer.bossViewInfo.RealHP = response.Boss_hp;
	                    viewer.bossViewInfo.SetHp(true);
	                }
	                break;
	            }
	            #endregion
	        #region ListPlayerBossFightResponse
		    // The player list of the boss fight goes to the boss fight viewer, if one is returned.
		    case (int)ResponseType.ListPlayerBossFightResponse:
	            {
	                ListPlayerBossFightResponse response = (ListPlayerBossFightResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.ListPlayerBossFight = response;
	                }
	                break;
	            }
	            #endregion
	        #region BossFightResultResponse
		    // The boss fight result goes to PlayerBossFightResult on the boss fight viewer.
		    case (int)ResponseType.BossFightResultResponse:
	            {
	                BossFightResultResponse response = (BossFightResultResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.PlayerBossFightResult = response;
	                }

	                break;
	            }
	            #endregion
	        #region PlayerBossFightHarmResponse
		    // The player's damage data goes to PlayerBossfightharm on the boss fight viewer.
		    case (int)ResponseType.PlayerBossFightHarmResponse:
	            {
	                PlayerBossFightHarmResponse response = (PlayerBossFightHarmResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.PlayerBossfightharm = response;
	                }
	                break;
	            }
	            #endregion
	        #region PlayerBossFightResponse
		    // Player boss fight data goes to bossPlayerResponse on the boss fight viewer.
		    case (int)ResponseType.PlayerBossFightResponse:
	            {
	                PlayerBossFightResponse response = (PlayerBossFightResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.bossPlayerResponse = response;
	                }
	                break;
	            }
	            #endregion
            #region BossFightTheEndResponse
		    // Only the Result field is passed, as a result tip on the boss fight viewer.
		    case (int)ResponseType.BossFightTheEndResponse:
	            {
	                BossFightTheEndResponse response = (BossFightTheEndResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.AddBossResultTips(response.Result);
	                }
	                break;
	            }
	            #endregion

            #region ShortMsgResponse
		    // A single player message is passed to MessageManager under PLAYER_MSG.
		    case (int)ResponseType.ShortMsgResponse:
	            {
	                ShortMsgResponse response = (ShortMsgResponse)wrapper.response;
					com.think.manager.message.MessageManager.instance.acceptMessage(com.think.manager.message.MessageType.PLAYER_MSG, response);
	                break;
	            }
	            #endregion
            #region ShortMsgListResponse
		    case (int)ResponseType.ShortMsgListResponse:
	            {
	                ShortMsgListResponse response = (ShortMsgListResponse)wrapper.response;
					// The batch is copied into a List<TBase> so the whole list goes to
					// acceptMessage under PLAYER_MSG, the same message type as the single case.
					List<TBase> list = new List<TBase>();
					foreach(ShortMsgResponse msg in response.ShortMsgResponseList)
						list.Add(msg);

					com.think.manager.message.MessageManager.instance.acceptMessage(com.think.manager.message.MessageType.PLAYER_MSG, list);
	                break;
	            }
		    #endregion ShortMsgReponse
            #region MapItemsListResponse
		    // The map item list goes to the material collection viewer, if one is returned.
		    case (int)ResponseType.MapItemsListResponse:
	            {
	                MapItemsListResponse response = (MapItemsListResponse)wrapper.response;
	                MaterialCollectionViewScript viewer = SceneManager.Instance.getSceneViewer<MaterialCollectionViewScript>(SceneID.MaterialCollection);
	                if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
	            #endregion
            #region AwardMenuListResponse
		    case (int)ResponseType.AwardMenuListResponse:
                {
	                AwardMenuListResponse response = (AwardMenuListResponse)wrapper.response;
                    // The cached awards are cleared and refilled only when the incoming list has
                    // entries. An empty list leaves the previous awards in GameCache.awards. The
                    // award button is reset in both cases.
                    if (response.AwardMenuList.Count > 0)
                    {
	                    GameCache.awards.Clear();
                        foreach (AwardMenuResponse award in response.AwardMenuList)
                        {
                            GameCache.awards.Add(award);
                        }
                    }
                    if (MainUI.award != null)
                    {
                        MainUI.award.resetAwardButton();
                    }
                    break;
	            }
                #endregion
	        // One harem entry goes to HarmRes on the harem viewer.
	        case (int)ResponseType.HaremResponse:
	            {
	                HaremResponse response = (HaremResponse)wrapper.response;
	                HouGongViewScript viewer = SceneManager.Instance.getSceneViewer<HouGongViewScript>(SceneID.HaremView);
	                if (viewer != null)
	                {
	                    viewer.HarmRes = response;
	                }
	                break;
	            }
	        // The harem list goes to Response on the harem viewer.
	        case (int)ResponseType.HaremListResponse:
	            {
	                HaremListResponse response = (HaremListResponse)wrapper.response;
	                HouGongViewScript viewer = SceneManager.Instance.getSceneViewer<HouGongViewScript>(SceneID.HaremView);
	                if (viewer != null)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
	        // One harem operation result goes to OperateResponse.
	        case (int)ResponseType.HaremOperateResponse:
	            {
	                HaremOperateResponse response = (HaremOperateResponse)wrapper.response;
	                HouGongViewScript viewer = SceneManager.Instance.getSceneViewer<HouGongViewScript>(SceneID.HaremView);
	                if (viewer != null)
	                {
	                    viewer.OperateResponse = response;
	                }
	                break;
	            }
	        // The harem operation list goes to OperateListResponse.
	        case (int)ResponseType.HaremOperateListResponse:
	            {
	                HaremOperateListResponse response = (HaremOperateListResponse)wrapper.response;
	                HouGongViewScript viewer = SceneManager.Instance.getSceneViewer<HouGongViewScript>(SceneID.HaremView);
	                if (viewer != null)
	                {
	                    viewer.OperateListResponse = response;
	                }
	                break;
	            }
            #region AwardBoxListRensponse
		    // The reward box list goes to RewardResponse on the new dungeon viewer, or to
		    // AwardList on the level introduction viewer, depending on IsNewDungeon.
		    case (int)ResponseType.AwardBoxListRensponse:
	            {
                    AwardBoxListRensponse response = (AwardBoxListRensponse)wrapper.response;
                    if (GameCache.IsNewDungeon)
                    {
                        DungeonMapViewScript viewer = SceneManager.Instance.getSceneViewer<DungeonMapViewScript>(SceneID.NewDungeon);
                        if (viewer)
                        {
                            viewer.RewardResponse = response;
                        }
                    }
                    else
                    {
                        NormalLevelView viewer = SceneManager.Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
                        if (viewer != null)
                        {
                            viewer.AwardList = response;
                        }
                    }

	                break;
	            }
            #endregion
            // The cure water data goes to the cure water viewer, if one is returned.
            case (int)ResponseType.CureWaterResponse:
                {
                    CureWaterResponse response = (CureWaterResponse) wrapper.response;
                    CureWaterViewScript viewer =
                        SceneManager.Instance.getSceneViewer<CureWaterViewScript>(SceneID.CureWaterView);
                    if (viewer != null)
                    {
                        viewer.Response = response;
                    }
                    break;
                }
            #region BossFightSynopsisListResponse
		    // The synopsis list is shown at once, or kept in GameCache and queued as a BossFight
		    // lock scene with style 8, like the boss fight menu.
		    case (int)ResponseType.BossFightSynopsisListResponse:
	            {
	                BossFightSynopsisListResponse response = (BossFightSynopsisListResponse)wrapper.response;
	                BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
	                if (viewer != null)
	                {
	                    viewer.BossFightSynopsis = response;
	                }
	                else
	                {
	                    GameCache.bossFightSynopsisListResponse = response;
	                    LockSceneItem item = new LockSceneItem();
	                    item.SceneId = SceneID.BossFight;
	                    item.Style = 8;
	                    SceneManager.Instance.AddLockScene(item);
	                }
	                break;
	            }
            #endregion
		    #region UpdateGeneralAttributeListResponse
		    case (int)ResponseType.UpdateGeneralAttributeListResponse:
                {
                    UpdateGeneralAttributeListResponse response = (UpdateGeneralAttributeListResponse)wrapper.response;
	                // Each attribute entry is applied on its own through the same
	                // GeneralManager.UpdateGeneral used for single updates.
	                foreach (UpdateGeneralAttributeResponse response2 in response.AttrList)
	                {
                        GeneralManager.instance.UpdateGeneral(response2);
	                }
                    break;
                }

	        // A general property list goes to GeneralManager.UpdateGeneral as a whole.
	        case (int) ResponseType.UpdateGeneralPropertyListResponse:
	            {
	                UpdateGeneralPropertyListResponse response = (UpdateGeneralPropertyListResponse) wrapper.response;
	                GeneralManager.instance.UpdateGeneral(response);
	                break;
	            }
        #endregion
	        // The unique skill point data goes to Point on the unique skill group viewer.
	        case (int)ResponseType.UniqueSkillResponse:
	            {
	                UniqueSkillResponse response = (UniqueSkillResponse)wrapper.response;
	                UniqueSkillGroupViewScript viewer = SceneManager.Instance.getSceneViewer<UniqueSkillGroupViewScript>(SceneID.UniqueSkillGroup);
	                if (viewer)
	                {
	                    viewer.Point = response;
	                }
	                break;
	            }
	        // The unique skill group goes to the Page property of the same viewer.
	        case (int)ResponseType.UniqueSkillGroupResponse:
	            {
	                UniqueSkillGroupResponse response = (UniqueSkillGroupResponse)wrapper.response;
	                UniqueSkillGroupViewScript viewer = SceneManager.Instance.getSceneViewer<UniqueSkillGroupViewScript>(SceneID.UniqueSkillGroup);
	                if (viewer)
	                {
	                    viewer.Page = response;
	                }
	                break;
	            }
	        // The unique skill list goes to Response on the same viewer.
	        case (int)ResponseType.UniqueSkillListResponse:
	            {
	                UniqueSkillListResponse response = (UniqueSkillListResponse)wrapper.response;
	                UniqueSkillGroupViewScript viewer = SceneManager.Instance.getSceneViewer<UniqueSkillGroupViewScript>(SceneID.UniqueSkillGroup);
	                if (viewer)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
		    // The offline customer service question list goes to the customer service viewer.
		    case (int)ResponseType.ServiceProblemListResponse:
	            {
	                ServiceProblemListResponse response = (ServiceProblemListResponse)wrapper.response;
	                CustomerServiceViewScript viewer = SceneManager.Instance.getSceneViewer<CustomerServiceViewScript>(SceneID.OfflineCustomerServiceView);
	                if (viewer)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
	        // A single general property goes to GeneralManager.UpdateGeneral.
	        case (int)ResponseType.UpdateGeneralPropertyResponse:
	            {
	                UpdateGeneralPropertyResponse response = (UpdateGeneralPropertyResponse) wrapper.response;
	                GeneralManager.instance.UpdateGeneral(response);
	                break;
	            }
            // Adds or replaces one award in GameCache.awards by Award_type. With cached types [1,
            // 3], an incoming 3 replaces index 1 and an incoming 4 is appended. If awards is null
            // the list is left alone, but the award button is still reset.
            case (int)ResponseType.AwardMenuResponse:
                {
                    AwardMenuResponse response = (AwardMenuResponse)wrapper.response;

                    if (GameCache.awards != null)
                    {
                        bool exit = false;
                        for (int i = 0; i < GameCache.awards.Count; i++)
                        {
                            if (GameCache.awards[i].Award_type == response.Award_type)
                            {
                                GameCache.awards[i] = response;
                                exit = true;
                                break;
                            }
                        }
                        if (!exit)
                        {
	                        GameCache.awards.Add(response);
                        }
                    }

                    if (MainUI.award != null)
                    {
                        MainUI.award.resetAwardButton();
                    }
                    break;
                }
	            #region UIHintListResponse
		    // Routes a hint list by its UiID. Some scene ids have their own viewer type, and any
		    // other id goes to the base SceneViewer found under that id.
		    case (int)ResponseType.UIHintListResponse:
	            {
	                UIHintListResponse response = (UIHintListResponse)wrapper.response;
                    Debug.Log(" --提示哦下行 : " + response);
	                // A Dungeon hint is rewritten to NewDungeon on the response object itself
	                // before routing, so the value that reaches a viewer, and any later reader of
	                // this response, is NewDungeon.
	                if (response.UiID == SceneID.Dungeon)
	                {
		                response.UiID = SceneID.NewDungeon;
	                }
	                if(response.UiID == SceneID.Dungeon) // 地图进入副本
	                {
		                DungeonViewer viewer = SceneManager.Instance.getSceneViewer<DungeonViewer>(response.UiID);
		                if (viewer != null)
		                {
		                    viewer.ResponseHint = response;
		                }
	                }
		            else if (response.UiID == SceneID.DailyMenu)
	                {
	                    QianDaoViewScript viewer = SceneManager.Instance.getSceneViewer<QianDaoViewScript>(response.UiID);
	                    if (viewer != null)
	                    {
	                        viewer.ResponseHint = response;
	                    }
	                }
                    else if (response.UiID == SceneID.FirstVip)
                    {
                        FirstVipViewScript viewer = SceneManager.Instance.getSceneViewer<FirstVipViewScript>(response.UiID);
                        if (viewer != null)
                        {
                            viewer.ResponseHint = response;
                        }
                    }
                    else if (response.UiID == SceneID.Vip)
                    {
                        VipViewScript viewer = SceneManager.Instance.getSceneViewer<VipViewScript>(response.UiID);
                        if (viewer != null)
                        {
                            viewer.ResponseHint = response;
                        }
                    }
                    //武将招募检查提示信息
                    else if (response.UiID == SceneID.GenenalRecruit)
	                {
	                    GeneralRecruitViewScript viewer = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(response.UiID);
	                    if (viewer != null)
	                    {
	                        viewer.ResponseHint = response;
	                    }
	                }
	                else
	                {
		                // Fallback for any other UiID. The base SceneViewer under that id gets the
		                // hint through ResponseHint.
		                SceneViewer viewer = SceneManager.Instance.getSceneViewer<SceneViewer>(response.UiID);
		                if (viewer) 
		                {
		                    viewer.ResponseHint = response;
		                }
	                }

	                break;
	            }
	            #endregion
	        // Consume_type 3 updates the country store inside the country affairs viewer. Any
	        // other value updates the shop view, and also the item information view when it shows
	        // the same InstanceID.
	        case (int)ResponseType.StoreResponse:
	            {
	                StoreResponse response = (StoreResponse)wrapper.response;
	                if (response.Consume_type == 3)
	                {
	                    CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
	                    if (viewer != null)
	                    {
	                        CountryStore store = viewer.countryStore;
	                        if (store != null)
	                        {
	                            store.UpdateSingle = response;
	                        }
	                    }
	                }
	                else
	                {
	                    ShopView viewer = SceneManager.Instance.getSceneViewer<ShopView>(SceneID.ShopView);
	                    if (viewer != null)
	                    {
	                        viewer.UpdateSingle = response;
	                    }
	                    ShopItemInfomationView viewer1 = SceneManager.Instance.getSceneViewer<ShopItemInfomationView>(SceneID.ShopInfomationView);
	                    // The item information view is refreshed only when its current item has
	                    // the same InstanceID, so a view showing another item keeps its own data.
	                    if (viewer1 != null && viewer1.Response.InstanceID == response.InstanceID)
	                    {
	                        viewer1.Response = response;
	                    }
	                }
	                break;
	            }
	        // List_type chooses the target. 4 goes to the MM shop, 1 to the Mi store, 9 to the
	        // country store, and any other value to the general shop view.
	        case (int)ResponseType.StoreListResponse:
	            {
	                StoreListResponse response = (StoreListResponse)wrapper.response;
	                if (response.List_type == 4)
	                {
	                    //漫买买
	                    ShopViewScript viewer = SceneManager.Instance.getSceneViewer<ShopViewScript>(SceneID.MMShopView);
	                    if (viewer != null)
	                    {
	                        viewer.Response = response;
	                    }
	                }
	                else if (response.List_type == 1)
	                {
	                    ShopViewScript viewer1 = SceneManager.Instance.getSceneViewer<ShopViewScript>(SceneID.MiStoreView);
	                    if (viewer1 != null)
	                    {
	                        viewer1.Response = response;
	                    }
	                }
	                else if (response.List_type == 9)
	                {
	                    CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
	                    if (viewer != null)
	                    {
	                        CountryStore store = viewer.countryStore;
	                        if (store != null)
	                        {
	                            store.Response = response;
	                        }
	                    }
	                }
	                else
	                {
	                    ShopView viewer = SceneManager.Instance.getSceneViewer<ShopView>(SceneID.ShopView);
	                    if (viewer != null)
	                    {
	                        viewer.Response = response;
	                    }
	                }


	                break;
	            }
	        // A store update removes the item from the Mi store view through DelShopItem.
	        case (int)ResponseType.StoreUpdateResponse:
	            {
	                StoreUpdateResponse response = (StoreUpdateResponse) wrapper.response;
	                ShopViewScript editor = SceneManager.Instance.getSceneViewer<ShopViewScript>(SceneID.MiStoreView);
	                if (editor)
	                {
	                    editor.DelShopItem(response);
	                }
	                break;
	            }
	            #region QianDaoResponse
		    // The sign-in data goes to the sign-in viewer under SceneID.DailyInfo. The hint list
		    // case looks the same viewer type up under DailyMenu.
		    case (int)ResponseType.QianDaoResponse:
	            {
	                QianDaoResponse response = (QianDaoResponse)wrapper.response;
	                QianDaoViewScript viewer = SceneManager.Instance.getSceneViewer<QianDaoViewScript>(SceneID.DailyInfo);
                    if (viewer)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
	            #endregion
	        // The player data for the multi-player dungeon goes to the team list inside the
	        // preparation viewer.
	        case (int) ResponseType.PersonsDungeonPlayersResponse:
	            {
	                PersonsDungeonPlayersResponse response = (PersonsDungeonPlayersResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.getSceneViewer<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.teamList.PlayerResponse = response;
	                }
	                break;
	            }
	        // The player list goes to playerListResponse on the same team list.
	        case (int) ResponseType.PersonsDungeonPlayersListResponse:
	            {
	                PersonsDungeonPlayersListResponse response = (PersonsDungeonPlayersListResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.getSceneViewer<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.teamList.playerListResponse = response;
	                }
	                break;
	            }
	        // The updated player count goes to DungeonUpdateNumberResponse on the preparation
	        // viewer.
	        case (int) ResponseType.PersonsDungeonUpdateNumberResponse:
	            {
	                PersonsDungeonUpdateNumberResponse response = (PersonsDungeonUpdateNumberResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.getSceneViewer<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.DungeonUpdateNumberResponse = response;
	                }
	                break;
	            }
	        // One multi-player dungeon entry is added or updated through
	        // UpdatePersonsDungeonResponse.
	        case (int) ResponseType.PersonsDungeonResponse:
	            {
	                PersonsDungeonResponse response = (PersonsDungeonResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.getSceneViewer<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.UpdatePersonsDungeonResponse(response);
	                }
	                break;
	            }
	        // Only Dungeon_instance_id is passed, to remove that dungeon from the preparation
	        // viewer.
	        case (int) ResponseType.PersonsDungeonDeleteResponse:
	            {
	                PersonsDungeonDeleteResponse response = (PersonsDungeonDeleteResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.getSceneViewer<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.DelPersonsDungeonResponse(response.Dungeon_instance_id);
	                }
	                break;
	            }
	        case (int) ResponseType.PersonsDungeonMyResponse:
	            {
	                break;
	            }
	        // The dungeon war list goes to the dungeon list viewer under SceneID.paneMian.
	        case (int) ResponseType.DungeonWarListResponse:
	            {
	                DungeonWarListResponse response = (DungeonWarListResponse) wrapper.response;
	                PropleDungeonListScript viewer = SceneManager.Instance.getSceneViewer<PropleDungeonListScript>(SceneID.paneMian);
	                if (viewer)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
		    // This list loads the preparation scene rather than only updating it, then assigns
		    // Response.
		    case (int)ResponseType.PersonsDungeonListResponse:
	            {
	                PersonsDungeonListResponse response = (PersonsDungeonListResponse) wrapper.response;
	                PeopleVierScript viewer = SceneManager.Instance.loadScene<PeopleVierScript>(SceneID.prepareScene);
	                if (viewer)
	                {
	                    viewer.Response = response;
	                }
	                break;
	            }
		    // A single operation notification goes to FunctionManager.Response.
		    case (int)ResponseType.OprationNotifyResponse:
		        {
		            OprationNotifyResponse response = (OprationNotifyResponse) wrapper.response;
		            FunctionManager.instance.Response = response;
		            break;
		        }
		    // The notification list goes to the plural FunctionManager.Responses property.
		    case (int) ResponseType.OprationNotifyListResponse:
		        {
		            OprationNotifyListResponse response = (OprationNotifyListResponse) wrapper.response;
		            FunctionManager.instance.Responses = response;
		            break;
		        }
		    // Adds or replaces one strategy in the cached list by Strategy_id and refreshes three
		    // viewers. If no list is cached yet, this response is not applied. A full list is
		    // requested instead, and its answer fills GameCache.playerStrategy.
		    case (int)ResponseType.PlayerStrategyResponse:
		        {
		            PlayerStrategyResponse response = (PlayerStrategyResponse) wrapper.response;
		            StrategyViewScript viewer = SceneManager.Instance.getSceneViewer<StrategyViewScript>(SceneID.TacticsView);
		            if (GameCache.playerStrategy != null)
		            {
		                // With cached ids [4, 9], an incoming 9 replaces index 1 in place, and an
		                // incoming 12 stays flagged as new and is appended below.
		                bool isNewStrategy = true;
		                //根据正在上阵主将id确定密技变化，关键逻辑
		                for (int i = 0; i < GameCache.playerStrategy.ListStrategy.Count; i++)
		                {
		                    if (response.Strategy_id == GameCache.playerStrategy.ListStrategy[i].Strategy_id)
		                    {
		                        GameCache.playerStrategy.ListStrategy[i] = response;
		                        isNewStrategy = false;
		                        break;
		                    }
		                }
				//if has add
				if (isNewStrategy) {
					GameCache.playerStrategy.ListStrategy.Add (response);
				}
				if (viewer != null) {
					viewer.AddPlayerStrategy (response);
				}
				// The same strategy is pushed to the strategy list in the normal level view and in
				// the hero map view. Each is updated only when that viewer is returned.
				NormalLevelView normalTacetViewer = SceneManager.Instance.getSceneViewer<NormalLevelView> (SceneID.MapIntroduceView);
				if (normalTacetViewer) {
					normalTacetViewer.strategyList.StrategyResponse = response;
				}
				DungeonGeneralListViewScript heroTacetViewer = SceneManager.Instance.getSceneViewer<DungeonGeneralListViewScript> (SceneID.HeroMapIntroduceView);
				if (heroTacetViewer) {
					heroTacetViewer.strategyList.StrategyResponse = response;
				}
		            } else {
		                // Requests the full strategy list with 0, 0, 0. The
		                // PlayerStrategyListResponse that answers it sets up the cache that later
		                // single updates merge into.
		                RequestFactory.SendPlayerStrategyRequest(0, 0, 0);
		            }
		            break;
		        }
		    // The list is stored in GameCache first. The three viewers then get the cached object,
		    // so all of them share one instance with the cache.
		    case (int)ResponseType.PlayerStrategyListResponse:
		        {
		            GameCache.playerStrategy = (PlayerStrategyListResponse) wrapper.response;
		            StrategyViewScript viewer = SceneManager.Instance.getSceneViewer<StrategyViewScript>(SceneID.TacticsView);
		            if (viewer)
		            {
		                viewer.UpdatePlayerStrategyList(GameCache.playerStrategy,true);
		            }
		            NormalLevelView normalTacetViewer = SceneManager.Instance.getSceneViewer<NormalLevelView>(SceneID.MapIntroduceView);
		            if (normalTacetViewer)
		            {
		                normalTacetViewer.strategyList.StrategyListResponse = GameCache.playerStrategy;
		            }
		            DungeonGeneralListViewScript heroTacetViewer = SceneManager.Instance.getSceneViewer<DungeonGeneralListViewScript>(SceneID.HeroMapIntroduceView);
		            if (heroTacetViewer)
		            {
		                heroTacetViewer.strategyList.StrategyListResponse = GameCache.playerStrategy;
		            }
		            break;
		        }
		    // Removes the first cached award with the matching Award_type, resets the award
		    // button, and rebuilds the award view if one is returned.
		    case (int)ResponseType.AwardDeleteResponse:
		        {
		            AwardDeleteResponse response = (AwardDeleteResponse) wrapper.response;
	                if (GameCache.awards != null)
	                {

	                    foreach (AwardMenuResponse award in GameCache.awards)
	                    {
	                        if (award.Award_type == response.Award_type)
	                        {
	                            GameCache.awards.Remove(award);
	                            // Ending the foreach right after Remove keeps the enumerator from
	                            // moving on over the changed collection. Only the first match is
	                            // removed.
	                            break;
	                        }
	                    }
	                }

	                if (MainUI.award != null)
	                {
	                    MainUI.award.resetAwardButton();
	                }
		            AwardsViewScript viewer = SceneManager.Instance.getSceneViewer<AwardsViewScript>(SceneID.AwardView);
		            if(viewer != null)
		            {
		                viewer.Init();
		            }
		            break;
		        }
		    // Opens the material drop detail scene and assigns the map items to it.
		    case (int)ResponseType.PlayerMapItemsResponse:
		        {
		            PlayerMapItemsResponse response = (PlayerMapItemsResponse) wrapper.response;
					MaterialDetailViewScript viewer = SceneManager.Instance.loadScene<MaterialDetailViewScript>(SceneID.MaterialDropDetail);
					viewer.Response = response;
		            break;
		        }
			// Chat messages go to ChatManager.Response.
			case (int)ResponseType.ChatResponse:
				{
					ChatResponse response = (ChatResponse)wrapper.response;
					com.think.manager.chat.ChatManager.instance.Response = response;
					break;
				}
            // The people count is shown at once or kept in GameCache and queued as a BossFight
            // lock scene with style 8, like the boss menu case.
            case (int)ResponseType.BossFightPeopleNumberResponse:
                {
                    BossFightPeopleNumberResponse response = (BossFightPeopleNumberResponse)wrapper.response;
                    BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.BossFight);
                    if (viewer != null)
                    {
                        viewer.BossFightPeopleNumber = response;
                    }
                    else
                    {
                        GameCache.bossFightPeopleNumberResponse = response;
                        LockSceneItem item = new LockSceneItem();
                        item.SceneId = SceneID.BossFight;
                        item.Style = 8;
                        SceneManager.Instance.AddLockScene(item);
                    }
                    break;
                }
            // One world collection entry goes to CollectResponse on the conquer map viewer.
            case (int)ResponseType.WorldCollectResponse:
		        {
		            WorldCollectResponse response = (WorldCollectResponse) wrapper.response;
		            ConquerMapViewScript viewer = SceneManager.Instance.getSceneViewer<ConquerMapViewScript>(SceneID.ConquerMap);
		            if (viewer)
		            {
		                viewer.CollectResponse = response;
		            }
		            break;
		        }
		    // The collection list goes to the plural Responses property of the conquer map viewer.
		    case (int)ResponseType.WorldCollectListResponse:
		        {
		            WorldCollectListResponse response = (WorldCollectListResponse) wrapper.response;
		            ConquerMapViewScript viewer = SceneManager.Instance.getSceneViewer<ConquerMapViewScript>(SceneID.ConquerMap);
		            if (viewer)
		            {
		                viewer.Responses = response;
		            }
		            break;
		        }
		    case (int)ResponseType.WorldMapInfluenceResponse:
		        {
                    WorldMapInfluenceResponse response = (WorldMapInfluenceResponse) wrapper.response;
                    // Loads the county scene and assigns the influence data to the loaded viewer
                    // in a single expression.
                    SceneManager.Instance.loadScene<CountyIntroduceViewScript>(SceneID.CountyView).Response = response;
		            break;
		        }
		    case (int)ResponseType.IconListResponse:
		        {
		            IconListResponse response = (IconListResponse) wrapper.response;
                    // Each icon entry sets one function state through GuideManager, the same call
                    // the single IconResponse case makes.
                    foreach (IconResponse icon in response.IconList)
                    {
                        GuideManager.instance.setFunctionStateByOnline(icon.State, icon.Operation_id);
                    } 
                    break;
                }
            case (int)ResponseType.IconResponse:
		        {
		            IconResponse response = (IconResponse) wrapper.response;
                    GuideManager.instance.setFunctionStateByOnline(response.State, response.Operation_id);
                    break;
                }
            case (int)ResponseType.SystemAnnouncesResponse:
		        {
                    SystemAnnouncesResponse response = (SystemAnnouncesResponse)wrapper.response;
                    // The announcement scene is loaded and given the response. The clan notice
                    // case later reads the static AnnouncementViewer2.mResponse.
                    AnnouncementViewer2 viewer = SceneManager.Instance.loadScene<AnnouncementViewer2>(SceneID.AnnouncementView);
                    viewer.Response = response;
                    break;
                }
            // The treasury data goes to the plunder viewer, if one is returned.
            case (int)ResponseType.PlayerTreasuryResponse:
                {
                    PlayerTreasuryResponse response = (PlayerTreasuryResponse) wrapper.response;
                    PlunderViewer viewer = SceneManager.Instance.getSceneViewer<PlunderViewer>(SceneID.Plunder);
                    if (viewer)
                    {
                        viewer.Response = response;
                    }
                    break;
                }
            // The national treasury data goes to the Respone property of the GuoKu viewer.
            case (int)ResponseType.TreasuryResponse:
		        {
                    TreasuryResponse response = (TreasuryResponse) wrapper.response;
	                GuoKuViewer viewer = SceneManager.Instance.getSceneViewer<GuoKuViewer>(SceneID.GuoKu);
	                if (viewer)
	                {
	                    viewer.Respone = response;
	                }
	                break;
	            }
            // The checkpoint general list opens the tollgate scene. The next two cases only update
            // it when a viewer is returned.
            case (int)ResponseType.ThroughDungeonGeneralListResponse:
                {
                    ThroughDungeonGeneralListResponse response = (ThroughDungeonGeneralListResponse) wrapper.response;
                    TollgateViewScript viewer =
                        SceneManager.Instance.loadScene<TollgateViewScript>(SceneID.TollgateList);
                    if (viewer)
                    {
                        viewer.Response = response;
                    }
                    break;
                }
            // A single checkpoint general goes to TollgateResponse.
            case (int)ResponseType.ThroughDungeonGeneralResponse:
                {
                    ThroughDungeonGeneralResponse response = (ThroughDungeonGeneralResponse) wrapper.response;
                    TollgateViewScript viewer =
                        SceneManager.Instance.getSceneViewer<TollgateViewScript>(SceneID.TollgateList);
                    if (viewer)
                    {
                        viewer.TollgateResponse = response;
                    }
                    break;
                }
            // The checkpoint fight list goes to TollgateFightList.
            case (int)ResponseType.ThroughFightListResponse:
                {
                    ThroughFightListResponse response = (ThroughFightListResponse) wrapper.response;
                    TollgateViewScript viewer =
                        SceneManager.Instance.getSceneViewer<TollgateViewScript>(SceneID.TollgateList);
                    if (viewer)
                    {
                        viewer.TollgateFightList = response;
                    }
                    break;
                }
            case (int)ResponseType.YeePayResponse:
		        {
                    YeePayResponse response = (YeePayResponse)wrapper.response;
                    // The response Content is shown through DialogManager.OpenMessage, with null
                    // as the second argument.
                    com.think.manager.dialog.DialogManager.instance.OpenMessage(response.Content, null);
		            break;
		        }
            case (int)ResponseType.RechabgeRecordResponse:
                {
                    break;
                }
            // GameCache.isSDKRequest decides the target. The SDK path calls ShowResult on the pay
            // viewer. The other path gives the records to the recharge record viewer.
            case (int)ResponseType.PayRecordListResponse:
		        {
                    PayRecordListResponse response = (PayRecordListResponse)wrapper.response;
                    Debug.Log(GameCache.isSDKRequest+"----------是否SDK调用---------------");
                    if (GameCache.isSDKRequest)
                    {
                        PayViewer viewer = SceneManager.Instance.getSceneViewer<PayViewer>(SceneID.PayViewer);
                        if (viewer)
                        {
                            // pay_gold is read and converted only for the log line below.
                            // ShowResult receives the response alone.
                            int pay_num=System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.pay_gold));
                            Debug.Log("146当前充值数量---------------------"+pay_num.ToString());
                            viewer.ShowResult(response);
                        }
                        else
                        {
                            Debug.Log(" 找不到充值面板----------------------");
                        }
                        
                    }
                    else
                    {
                        PayLogViewer viewer = SceneManager.Instance.getSceneViewer<PayLogViewer>(SceneID.RechargeRecordView);
                        if (viewer != null)
                        {
                            viewer.Response = response;
                        }
                    }
		            break;
		        }
		    // With GameCache.isClickFive set, the result opens the five-count window. Otherwise
		    // Type below 5 goes to the recruit view and is kept in GameCache even if no viewer is
		    // returned. Type 5 and above opens the exchange scene. For example, Type 4 takes the
		    // first branch and Type 5 the second.
		    case (int) ResponseType.PlayerRecruitGeneralResponse:
			    {
					PlayerRecruitGeneralResponse response = (PlayerRecruitGeneralResponse) wrapper.response;
				    if (GameCache.isClickFive) {
					    GeneralRecruitViewScript viewer = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
					    viewer.OpenFiveCountWin(response);
				    } else {
				        if (response.Type < 5)
				        {
				            GeneralRecruitViewScript viewer = SceneManager.Instance.getSceneViewer<GeneralRecruitViewScript>(SceneID.GenenalRecruit);
				            GameCache.RecruitGeneralList = response;
				            if (viewer)
				            {
				                viewer.Response = response;
				            }
				        }
				        else
				        {
				            RecruitViewScript viewer = SceneManager.Instance.loadScene<RecruitViewScript>(SceneID.RecruitViewScript);
				            if (viewer)
				            {
				                viewer.ExchangeResponse = response;
				            }
				        }
				    }
			        break;
			    }
		    // A single function hint goes to MessageManager under FUNCTION_HINT.
		    case (int)ResponseType.FunctionHintResponse:
		        {
					FunctionHintResponse response = (FunctionHintResponse)wrapper.response;
		            com.think.manager.message.MessageManager.instance.acceptMessage(com.think.manager.message.MessageType.FUNCTION_HINT, response);
		            break;
		        }
		    case (int)ResponseType.FunctionHintListResponse:
		        {
		            FunctionHintListResponse response = (FunctionHintListResponse) wrapper.response;
		            // The hints are copied into a List<TBase> and passed to acceptMessage under
		            // FUNCTION_HINT, the same way the short message list is handled.
		            List<TBase> list = new List<TBase>();
		            foreach (FunctionHintResponse msg in response.ListHint)
		                list.Add(msg);

					com.think.manager.message.MessageManager.instance.acceptMessage(com.think.manager.message.MessageType.FUNCTION_HINT, list);
		            break;
		        }
		    // Another player's general detail goes to UpdatePlayerGeneral on the player viewer.
		    case (int) ResponseType.QueryPlayerGeneralDetailResponse:
		        {
		            QueryPlayerGeneralDetailResponse response = (QueryPlayerGeneralDetailResponse) wrapper.response;
		            PlayerViewer viewer = SceneManager.Instance.getSceneViewer<PlayerViewer>(SceneID.PlayerViewer);
		            if (viewer)
		            {
		                viewer.UpdatePlayerGeneral(response);
		            }
		            break;
		        }
		    // Another player's detail goes to Response on the same player viewer.
		    case (int)ResponseType.QueryPlayerDetailResponse:
		        {
		            QueryPlayerDetailResponse response = (QueryPlayerDetailResponse) wrapper.response;
		            PlayerViewer viewer = SceneManager.Instance.getSceneViewer<PlayerViewer>(SceneID.PlayerViewer);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
            
            // Friend changes go to FriendManager.Response.
            case (int)ResponseType.FriendResponse:
                {
                    FriendResponse response = (FriendResponse)wrapper.response;
                    com.think.data.cache.friend.FriendManager.instance.Response = response;
                    break;
                }
            // Each field is applied only when its Thrift __isset flag is true. Fields missing from
            // the message leave the current values in PlayerManager and FriendManager untouched.
            // The friend list is set up with the Attention type and the black list with the
            // Forbidden type.
            case (int)ResponseType.MyFriendsResponse:
                {
                    MyFriendsResponse response = (MyFriendsResponse)wrapper.response;
                    if (response.__isset.fansNum)
                    {
                        com.think.data.cache.player.PlayerManager.instance.SetProperty(com.think.data.cache.player.Property.fansNum, response.FansNum);
                    }
                    if (response.__isset.focusOnNum)
                    {
                        com.think.data.cache.player.PlayerManager.instance.SetProperty(com.think.data.cache.player.Property.focusOnNum, response.FocusOnNum);
                    }
                    if (response.__isset.maxFocusOnNum)
                    {
                        com.think.data.cache.player.PlayerManager.instance.SetProperty(com.think.data.cache.player.Property.maxFocusOnNum, response.MaxFocusOnNum);
                    }
                    if (response.__isset.friendList)
                    {
                        com.think.data.cache.friend.FriendManager.instance.InitFriendList(response.FriendList, (byte)com.think.data.cache.friend.FriendType.Attention);
                    }
                    if (response.__isset.brackFriendList)
                    {
                        com.think.data.cache.friend.FriendManager.instance.InitFriendList(response.BrackFriendList, (byte)com.think.data.cache.friend.FriendType.Forbidden);
                    }
		            break;
                }

            // The expedition menu goes to the world menu viewer, if one is returned.
            case (int)ResponseType.ExpeditionMenuResponse:
		        {
		            ExpeditionMenuResponse response = (ExpeditionMenuResponse) wrapper.response;
		            WorldMenuViewer viewer = SceneManager.Instance.getSceneViewer<WorldMenuViewer>(SceneID.WorldMenu);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Opens the world boss fight scene and turns the expedition data into a
		    // BossFightMenuResponse, so the boss fight viewer can show it through its usual menu
		    // property. BossFightMenu is assigned before Expedition.
		    case (int)ResponseType.ExpeditionResponse:
		        {
                    ExpeditionResponse response = (ExpeditionResponse)wrapper.response;
                    BossFightViewScript viewer = SceneManager.Instance.loadScene<BossFightViewScript>(SceneID.WorldBossFight);
		            if (viewer)
		            {
		                viewer.IsWorldBoss = true;

		                // Only fields whose __isset flag is true are copied. Icon is always
		                // copied. Any unset field keeps the default of the new
		                // BossFightMenuResponse.
		                BossFightMenuResponse bossFight = new BossFightMenuResponse();
                        if (response.__isset.name)
						{
							bossFight.BossName = response.Name;
						}
						bossFight.Icon = response.Icon;
						if(response.__isset.max_hp)
						{
							bossFight.MaxHp = response.Max_hp;
						}
						if (response.__isset.hp)
						{
							bossFight.Hp =  response.Hp;
						}
						if (response.__isset.effect)
						{
							bossFight.Effect = response.Effect;
						}
						if (response.__isset.player_hp)
						{
							bossFight.Player_hp = response.Player_hp;
						}
						viewer.BossFightMenu = bossFight;
		                viewer.Expedition = response;
		            }
		            break;
		        }
		    // The expedition fight data goes to the world boss fight viewer.
		    case (int)ResponseType.ExpeditionFightResponse:
		        {
		            ExpeditionFightResponse response = (ExpeditionFightResponse) wrapper.response;
		            BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.WorldBossFight);
		            if (viewer)
		            {
		                viewer.ExpeditionFight = response;
		            }
		            break;
		        }
		    // The expedition fight result goes to the same world boss fight viewer.
		    case (int)ResponseType.ExpeditionFightResultResponse:
		        {
		            ExpeditionFightResultResponse response = (ExpeditionFightResultResponse) wrapper.response;
		            BossFightViewScript viewer = SceneManager.Instance.getSceneViewer<BossFightViewScript>(SceneID.WorldBossFight);
		            if (viewer)
		            {
		                viewer.ExpeditionFightResult = response;
		            }
		            break;
		        }
		    case (int)ResponseType.GeneralPeirasmosResponse:
		        {
		            GeneralPeirasmosResponse response = (GeneralPeirasmosResponse) wrapper.response;

		            // The general is fetched from GeneralManager by General_id and the response is
		            // attached to that cached object. The same object is then passed back to
		            // UpdateGeneral.
		            GeneralResponse general = GeneralManager.instance.GetGeneralById(response.General_id);
		            if(general != null)
		            {
		                general.GeneralPeirasmos = response;
		            }

		            GeneralManager.instance.UpdateGeneral(general);
		            break;
		        }
		    // The dice result goes to the dice viewer, if one is returned.
		    case (int)ResponseType.RollDiceResponse:
		        {
		            RollDiceResponse response = (RollDiceResponse) wrapper.response;
		            TouZiViewScript viewer = SceneManager.Instance.getSceneViewer<TouZiViewScript>(SceneID.TouZi);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // The peach-picking result goes to the HuaDao viewer.
		    case (int)ResponseType.PickPeachResponse:
		        {
		            PickPeachResponse response = (PickPeachResponse) wrapper.response;
		            HuaRongDaoViewScript viewer = SceneManager.Instance.getSceneViewer<HuaRongDaoViewScript>(SceneID.HuaDao);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // The turntable result goes to the turntable viewer.
		    case (int)ResponseType.TurnplateResponse:
		        {
		            TurnplateResponse response = (TurnplateResponse) wrapper.response;
		            TurntableViewScript viewer = SceneManager.Instance.getSceneViewer<TurntableViewScript>(SceneID.TurntableView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    case (int)ResponseType.TurnplateRankingListResponse:
		        {
                    TurnplateRankingListResponse response = (TurnplateRankingListResponse) wrapper.response;
		            // Ranking_type 0 goes to the turntable view itself. Any other value goes to
		            // the separate turntable ranking view.
		            if (response.Ranking_type == 0)
		            {
		                TurntableViewScript viewer = SceneManager.Instance.getSceneViewer<TurntableViewScript>(SceneID.TurntableView);
		                if (viewer)
		                {
		                    viewer.RankListResponse = response;
		                }
		            }
		            else
		            {
		                TurntableRankViewScript viewer = SceneManager.Instance.getSceneViewer<TurntableRankViewScript>(SceneID.TurntableRankSceneView);
		                if (viewer)
		                {
		                    viewer.Response = response;
		                }
		            }
		            break;
		        }
		    case (int)ResponseType.KingsFightLogResponse:
		        {
                    KingsFightLogResponse response = (KingsFightLogResponse) wrapper.response;
		            break;
		        }
		    case (int)ResponseType.KingsFightTableResponse:
		        {
                    KingsFightTableResponse response = (KingsFightTableResponse)wrapper.response;
		            break;
		        }
		    case (int)ResponseType.KingsResponse:
		        {
                    KingsResponse response = (KingsResponse) wrapper.response;
		            break;
		        }
		    // Two independent routings run on one response. Fight_propress, when set, opens the
		    // sign-up or ranking scene. ResType then chooses a second target. Kings_fight_type 0
		    // selects the first scene variant, and any other value selects the variant ending in
		    // 1.
		    case (int)ResponseType.KingsFightResponse:
		        {
                    KingsFightResponse response = (KingsFightResponse)wrapper.response;
                    if (response.__isset.fight_propress)
		            {
		                // Fight_propress 1 or 2 loads the sign-up scene. Values 3 to 6 load the
		                // ranking scene. Other values load neither.
		                if (response.Fight_propress == 1||response.Fight_propress==2)
		                {
		                    KingSignUpViewScript viewer = SceneManager.Instance.loadScene<KingSignUpViewScript>(response.Kings_fight_type == 0 ? SceneID.KingsSignUp : SceneID.KingsSignUp1);
		                    if (viewer)
		                    {
		                        viewer.Response = response;
		                    }
		                }
		                else if (response.Fight_propress >= 3 && response.Fight_propress < 7)
		                {
                            KingWarRankViewScript viewer = SceneManager.Instance.loadScene<KingWarRankViewScript>(response.Kings_fight_type == 0 ? SceneID.KingsRanking : SceneID.KingsRanking1);
		                    viewer.Response = response;
		                }
		            }

                    // ResType 2 to 5 updates the war info view, 8 opens the champion scene, 9
                    // updates the history view, and 13 passes only the fight log list. For
                    // example, Fight_propress 4 with ResType 3 and Kings_fight_type 1 loads
                    // KingsRanking1 and also updates KingsWarInfo if present.
                    if (response.ResType >= 2 && response.ResType < 6)
		            {
		                KingWarInfoViewScript viewer = SceneManager.Instance.getSceneViewer<KingWarInfoViewScript>(SceneID.KingsWarInfo);
		                if (viewer)
		                {
		                    viewer.Response = response;
		                }
		            }
                    else if (response.ResType == 8)
		            {
                        KingChampionViewScript viewer = SceneManager.Instance.loadScene<KingChampionViewScript>(response.Kings_fight_type == 0 ? SceneID.KingsMoBai : SceneID.KingsMoBai1);
		                // The fight type is set on the champion viewer before SetMbInfo receives
		                // the worship data and title.
		                viewer.Kings_fight_type = response.Kings_fight_type;
		                viewer.SetMbInfo(response.KingsMoBaiResponse, response.Title);
		            }
                    else if (response.ResType == 9)
		            {
		                KingHistoryViewScript viewer = SceneManager.Instance.getSceneViewer<KingHistoryViewScript>(SceneID.KingsHistory);
		                if (viewer)
		                {
		                    viewer.Response = response;
		                }
		            }
                    else if (response.ResType == 13)
		            {
		                KingWarFightLogViewScript viewer = SceneManager.Instance.getSceneViewer<KingWarFightLogViewScript>(SceneID.KingsWarFightLog);
		                if (viewer)
		                {
		                    viewer.Response = response.KingsFightLogList;
		                }
		            }
            		
		            break;
		        }
		    // The bet data goes to the guess viewer, if one is returned.
		    case (int)ResponseType.BetMsgResponse:
		        {
		            BetMsgResponse response = (BetMsgResponse)wrapper.response;
		            KingWarBetViewScript viewer = SceneManager.Instance.getSceneViewer<KingWarBetViewScript>(SceneID.KingsGuess);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    case (int) ResponseType.ErrorResponse:
		        {
		            break;
		        }

		    // Opens the general attribute scene and gives it the first-pay general list.
		    case (int)ResponseType.FirstPayGeneralListResponse:
		        {
		            FirstPayGeneralListResponse response = (FirstPayGeneralListResponse) wrapper.response;
		            GeneralListAttributeViewScript viewer = SceneManager.Instance.loadScene<GeneralListAttributeViewScript>(SceneID.GeneralListAttributeScene);
		            if (viewer)
		            {
		                viewer.generals = response.GeneralList;
		            }
		            break;
		        }
		    case (int) ResponseType.SkipHintResponse:
		        {
		            SkipHintResponse response = (SkipHintResponse) wrapper.response;
		            // Type 10 opens the dialog event scene. Every other Type goes to
		            // ActiviteManager.
		            if (response.Type == 10)
		            {
		                DialogEventViewScript viewer = SceneManager.Instance.loadScene<DialogEventViewScript>(SceneID.DialogEvent);
		                viewer.Response = response;
		            }
		            else
		            {
		                com.think.manager.activite_Server.ActiviteManager.instance.Response = response;
		            }
		            break;
		        }
		    // The inheritance result goes to the inheritance viewer, if one is returned.
		    case (int)ResponseType.InheritResponse:
		        {
		            InheritResponse response = (InheritResponse) wrapper.response;
		            InheritanceViewScript viewer = SceneManager.Instance.getSceneViewer<InheritanceViewScript>(SceneID.InheritanceView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // The exclusive ordnance training result opens the exclusive ordnance scene, then goes
		    // to ExclusiveResponse.
		    case (int)ResponseType.ExclusiveOrdnanceTrainResponse:
		        {
		            ExclusiveOrdnanceTrainResponse response = (ExclusiveOrdnanceTrainResponse) wrapper.response;
		            ExclusiveOrdnanceViewScript viewer = SceneManager.Instance.loadScene<ExclusiveOrdnanceViewScript>(SceneID.ExclusiveOrdnance);
		            if (viewer)
		            {
		                viewer.ExclusiveResponse = response;
		            }
                    break;
                }
		    // GVG object updates go to ObjectResponse on the GVG scene viewer.
		    case (int)ResponseType.GVGObjectResponse:
		        {
                    GVGObjectResponse response = (GVGObjectResponse)wrapper.response;
		            GvgSceneView viewer = SceneManager.Instance.getSceneViewer<GvgSceneView>(SceneID.GvgSceneView);
		            if (viewer)
		            {
		                viewer.ObjectResponse = response;
		            }
		            break;
		        }
		    // GVG fight updates go to FightResponse on the same viewer.
		    case (int)ResponseType.GVGFightResponse:
		        {
		            GVGFightResponse response = (GVGFightResponse) wrapper.response;
		            GvgSceneView viewer = SceneManager.Instance.getSceneViewer<GvgSceneView>(SceneID.GvgSceneView);
		            if (viewer)
		            {
		                viewer.FightResponse = response;
		            }
		            break;
		        }
            // GVG action updates go to ActionResponse on the same viewer.
            case (int)ResponseType.GVGActionResponse:
		        {
		            GVGActionResponse response = (GVGActionResponse) wrapper.response;
		            GvgSceneView viewer = SceneManager.Instance.getSceneViewer<GvgSceneView>(SceneID.GvgSceneView);
		            if (viewer)
		            {
		                viewer.ActionResponse = response;
		            }
		            break;
		        }
		    case (int)ResponseType.TopTypeResponse:
		        {
		            TopTypeResponse response = (TopTypeResponse) wrapper.response;
		            // Type 13 or 14 goes to the country affairs viewer. Every other Type goes to
		            // the standings view.
		            if (response.Type >= 13 && response.Type <= 14 )
		            {
		                CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
		                if (viewer != null)
		                {
		                    viewer.TopResponse = response;
		                }
		            }
		            else
		            {
		                StandingViewScript viewer = SceneManager.Instance.getSceneViewer<StandingViewScript>(SceneID.StandingView);
		                if (viewer != null)
		                {
		                    viewer.TopResponse = response;
		                }
		            }
		            break;
		        }
		    // Opens the standings scene and gives it the ranking.
		    case (int)ResponseType.TopResponse:
		        {
		            TopResponse response = (TopResponse) wrapper.response;
		            StandingViewScript viewer = SceneManager.Instance.loadScene<StandingViewScript>(SceneID.StandingView);
		            viewer.Response = response;
		            break;
		        }
		    // The investiture data goes to the investiture viewer, if one is returned.
		    case (int)ResponseType.InvestitureResponse:
		        {
		            InvestitureResponse response = (InvestitureResponse) wrapper.response;
		            InvestitureViewSript viewer = SceneManager.Instance.getSceneViewer<InvestitureViewSript>(SceneID.InvestitureView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // The adviser list goes to AdviserListResponse on the adviser viewer under
		    // ProphetAlterView.
		    case (int)ResponseType.ArmyAdviserListResponse:
		        {
		            ArmyAdviserListResponse response = (ArmyAdviserListResponse) wrapper.response;
		            Adviser3View viewer = SceneManager.Instance.getSceneViewer<Adviser3View>(SceneID.ProphetAlterView);
		            if (viewer)
		            {
		                viewer.AdviserListResponse = response;
		            }
		            break;
		        }
		    // The signed-in adviser list goes to QianDaoAdviserListResponse on the same viewer.
		    case (int)ResponseType.QianDaoArmyAdviserListResponse:
		        {
		            QianDaoArmyAdviserListResponse response = (QianDaoArmyAdviserListResponse) wrapper.response;
		            Adviser3View viewer = SceneManager.Instance.getSceneViewer<Adviser3View>(SceneID.ProphetAlterView);
		            if (viewer)
		            {
		                viewer.QianDaoAdviserListResponse = response;
		            }
                    break;
                }
		    // Opens the plunder entrance scene with the new plunder data.
		    case (int)ResponseType.NewPlunderResponse:
		        {
		            NewPlunderResponse response = (NewPlunderResponse) wrapper.response;
		            PlunderEntranceViewer viewer = SceneManager.Instance.loadScene<PlunderEntranceViewer>(SceneID.PlunderPageViewer);
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Type 0 marks the player's own map. For anyone else's map, CdTime is copied from the
		    // plunder map view when one is returned, or falls back to 60. With Type 2 and no map
		    // view, CdTime becomes 60. IsSelf and CdTime are both set before Response is assigned.
		    case (int)ResponseType.PlayerNewPlunderMapResponse:
		        {
		            PlayerNewPlunderMapResponse response = (PlayerNewPlunderMapResponse) wrapper.response;
		            PlunderPlayerViewer viewer =
		                SceneManager.Instance.loadScene<PlunderPlayerViewer>(SceneID.PlunderPlayerViewer);
		            if (viewer != null)
		            {
		                viewer.IsSelf = response.Type == 0;
		                if (!viewer.IsSelf)
		                {
		                    int cdTime = 60;
		                    PlunderMapView mapViewer = SceneManager.Instance.getSceneViewer<PlunderMapView>(SceneID.PlunderMapViewer);
		                    if (mapViewer)
		                    {
		                        cdTime = mapViewer.cdTime;
		                    }
		                    viewer.CdTime = cdTime;
		                }
                        viewer.Response = response;
		            }
		            break;
		        }
		    // Opens the plunder map scene and gives it the target player data.
		    case (int)ResponseType.NewPlunderPlayerResponse:
		        {
		            NewPlunderPlayerResponse response = (NewPlunderPlayerResponse) wrapper.response;
		            PlunderMapView viewer = SceneManager.Instance.loadScene<PlunderMapView>(SceneID.PlunderMapViewer);
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // A checkpoint update goes to updateMenuItem on the Pve3 menu view.
		    case (int)ResponseType.BloodyBattleCheckpointResponse:
		        {
		            BloodyBattleCheckpointResponse response = (BloodyBattleCheckpointResponse) wrapper.response;
		            Pve3MenuView viewer = SceneManager.Instance.getSceneViewer<Pve3MenuView>(SceneID.Pve3MenuView);
		            if (viewer != null)
		            {
		                viewer.updateMenuItem(response);
		            }
		            break;
		        }
		    // Opens the Pve3 fight scene with the battle arrangement data.
		    case (int)ResponseType.BloodyBattleEmbattleResponse:
		        {
		            BloodyBattleEmbattleResponse response = (BloodyBattleEmbattleResponse) wrapper.response;
		            Pve3FightView viewer = SceneManager.Instance.loadScene<Pve3FightView>(SceneID.Pve3FightView);
		            if (viewer != null)
		            {
		                viewer.EmbattleResponse = response;
		            }
		            break;
		        }
		    // RespType 1 caches the result, then closes the fight view if present or opens the
		    // menu. RespType 2 closes the menu and opens the fight view. RespType 3 only updates
		    // an existing fight view. Scenes are always closed with RemoveSceneId first, then
		    // RemoveScene.
		    case (int)ResponseType.BloodyBattleResponse:
		        {
		            BloodyBattleResponse response = (BloodyBattleResponse) wrapper.response;
		            if (response.RespType == 1)
		            {
		                GameCache.BloodyBattle = response;

		                SceneViewer viewer = SceneManager.Instance.getSceneViewer(SceneID.Pve3FightView);
		                if (viewer != null)
		                {
		                    SceneManager.Instance.RemoveSceneId(SceneID.Pve3FightView);
		                    SceneManager.Instance.RemoveScene(SceneID.Pve3FightView);
		                }
		                else
		                {
		                    SceneManager.Instance.loadScene<Pve3MenuView>(SceneID.Pve3MenuView);
		                }
		            }
		            else if (response.RespType == 2)
		            {
		                SceneManager.Instance.RemoveSceneId(SceneID.Pve3MenuView);
		                SceneManager.Instance.RemoveScene(SceneID.Pve3MenuView);

		                Pve3FightView viewer = SceneManager.Instance.loadScene<Pve3FightView>(SceneID.Pve3FightView);
		                if (viewer != null)
		                {
		                    viewer.Response = response;
		                }
		            }
		            else if (response.RespType == 3)
		            {
	                    Pve3FightView viewer = SceneManager.Instance.getSceneViewer<Pve3FightView>(SceneID.Pve3FightView);
		                if (viewer != null)
		                {
		                    viewer.Response = response;
		                }   
		            }
		            break;
		        }
		    case (int)ResponseType.BloodyBattleEmbattleListResponse:
		        {
		            BloodyBattleEmbattleListResponse response = (BloodyBattleEmbattleListResponse) wrapper.response;
		            break;
		        }
		    // exit stays true only when no synthesis view is returned. The synthesis view
		    // therefore takes priority, and the upgrade view gets the list only when the synthesis
		    // view is absent.
		    case (int)ResponseType.PlayerStarBagResponse:
		        {
		            PlayerStarBagResponse response = (PlayerStarBagResponse)wrapper.response;
		            bool exit = true;

		            GeneralStarSynthesisViewer viewer =
		                SceneManager.Instance.getSceneViewer<GeneralStarSynthesisViewer>(
		                    SceneID.GeneralStarSynthesisView);
		            if (viewer != null)
		            {
		                viewer.StarList = response;
		                exit = false;
		            }

		            if (exit)
		            {
		                GeneralStarUpgradeViewer upgradeViewer = SceneManager.Instance.getSceneViewer<GeneralStarUpgradeViewer>(SceneID.GeneralStarUpgradeView);
		                if (upgradeViewer != null)
		                {
		                    upgradeViewer.StarList = response;
		                }
		            }
		            break;
		        }
		    // Star details go to the star upgrade viewer.
		    case (int)ResponseType.StarDetailResponse:
		        {
		            StarDetailResponse response = (StarDetailResponse) wrapper.response;
		            GeneralStarUpgradeViewer viewer =
		                SceneManager.Instance.getSceneViewer<GeneralStarUpgradeViewer>(SceneID.GeneralStarUpgradeView);
		            if (viewer != null)
		            {
		                viewer.StarDetail = response;
		            }
		            break;
		        }
		    // General_id 0 also feeds the synthesis view. Unlike PlayerStarBagResponse, the
		    // upgrade view receives the bag in every case when it is present.
		    case (int)ResponseType.StarBagResponse:
		        {
		            StarBagResponse response = (StarBagResponse)wrapper.response;
		            if (response.General_id == 0)
		            {
		                GeneralStarSynthesisViewer viewer = SceneManager.Instance.getSceneViewer<GeneralStarSynthesisViewer>(SceneID.GeneralStarSynthesisView);
		                if (viewer != null)
		                {
		                    viewer.StarBag = response;
		                }
		            }

		            GeneralStarUpgradeViewer upgradeViewer = SceneManager.Instance.getSceneViewer<GeneralStarUpgradeViewer>(SceneID.GeneralStarUpgradeView);
		            if (upgradeViewer != null)
		            {
		                upgradeViewer.StarBag = response;
		            }
		            break;
		        }
		    // The award list is always cached. When the exit view is present, the sign-in count is
		    // checked against the last entry of the ExitConfig text, parsed with LitJson. Only a
		    // lower count passes the config to the view. With a last entry of 7, a count of 3
		    // calls setExitConfig and a count of 7 does not.
		    case (int) ResponseType.MorrowAwardListResponse:
		        {
		            MorrowAwardListResponse response = (MorrowAwardListResponse) wrapper.response;
                    #region 新手引导
                    GameCache.MorrowAward = response;
                    ExitViewScript viewer = SceneManager.Instance.getSceneViewer<ExitViewScript>(SceneID.ExitView);
                    if (viewer != null)
                    {
                        int qiaoDaoNum = System.Convert.ToInt32(PlayerManager.instance.GetProperty(Property.qiao_dao_num));
                        string text = SceneManager.Instance.versionController.loadText("ExitConfig");

                        ExitAdviserTipConfig exitConfig = JsonMapper.ToObject<ExitAdviserTipConfig>(text);
                        if (qiaoDaoNum < exitConfig.adviserTipConfigs[exitConfig.adviserTipConfigs.Count-1].adviserQianDaoCount)
                        {
                            if (viewer != null)
                            {
                                viewer.setExitConfig(exitConfig, qiaoDaoNum);
                            }
                        }
                        // Response is assigned after the optional setExitConfig call, whether or
                        // not the config was passed.
                        viewer.Response = response;
                    }
                    #endregion
                    break;
                }
            // Opens the daily scene with the activity degree data.
            case (int)ResponseType.ActiveDegreeResponse:
		        {
		            ActiveDegreeResponse response = (ActiveDegreeResponse) wrapper.response;
		            DialySceneView viewer = SceneManager.Instance.loadScene<DialySceneView>(SceneID.DialySceneView);
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }

            // The case label is TurnplateResponse1, but the payload is cast to TurntableResponse
            // for the award viewer.
            case (int)ResponseType.TurnplateResponse1:
	            {
	                TurntableResponse response1 = (TurntableResponse)wrapper.response;
                    TurntableAwardScript viewer =
                SceneManager.Instance.getSceneViewer<TurntableAwardScript>(SceneID.TurntableAwardView);
                    if (viewer != null)
                    {
                        viewer.Response = response1;
                    }
	                break;
	            }
            // The country choice view is looked up first and loaded only when the lookup returns
            // null, so an existing view is reused. The country affairs view also gets the clan
            // update when present.
            case (int)ResponseType.ClanResponse:
		        {
		            ClanResponse response = (ClanResponse) wrapper.response;
		            CountryViewer viewer = SceneManager.Instance.getSceneViewer<CountryViewer>(SceneID.CountryChoose);
		            if (viewer == null)
		            {
		                viewer = SceneManager.Instance.loadScene<CountryViewer>(SceneID.CountryChoose);
		            }
		            if (viewer != null)
		            {
		                viewer.UpdateCountryResponse(response);
		            }
		            CountryAffairsViewer viewer1 = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
		            if (viewer1 != null)
		            {
		                viewer1.UpdateCountryResponse(response);
		            }

		            break;
		        }
		    // Same get-or-load pattern for the country choice view, with the invite list.
		    case (int)ResponseType.ClanInviteListResponse:
		        {
		            ClanInviteListResponse response = (ClanInviteListResponse) wrapper.response;
		            CountryViewer viewer = SceneManager.Instance.getSceneViewer<CountryViewer>(SceneID.CountryChoose);
		            if (viewer == null)
		            {
		                viewer = SceneManager.Instance.loadScene<CountryViewer>(SceneID.CountryChoose);
		            }
		            if (viewer != null)
		            {
		                viewer.ClanInviteList = response;
		            }
		            break;
		        }
		    // Same get-or-load pattern for the country choice view, with the clan list.
		    case (int)ResponseType.ClanListResponse:
		        {
		            ClanListResponse response = (ClanListResponse) wrapper.response;
		            CountryViewer viewer = SceneManager.Instance.getSceneViewer<CountryViewer>(SceneID.CountryChoose);
		            if (viewer == null)
		            {
		                viewer = SceneManager.Instance.loadScene<CountryViewer>(SceneID.CountryChoose);
		            }
		            if (viewer != null)
		            {
		                viewer.ClanList = response;
		            }
		            break;
		        }
		    // Gets or loads the officer arena view, then assigns the clan ranking list.
		    case (int)ResponseType.ClanRankingListResponse:
		        {
		            ClanRankingListResponse response = (ClanRankingListResponse) wrapper.response;
		            OfficerArenaViewer viewer = SceneManager.Instance.getSceneViewer<OfficerArenaViewer>(SceneID.OfficerArena);
		            if (viewer == null)
		            {
		                viewer = SceneManager.Instance.loadScene<OfficerArenaViewer>(SceneID.OfficerArena);
		            }
		            viewer.Response = response;
		            break;
		        }
		    // Gets or loads the officer arena player view, then assigns the ranking detail.
		    case (int)ResponseType.ClanRankingDetailResponse:
		        {
		            ClanRankingDetailResponse response = (ClanRankingDetailResponse) wrapper.response;
		            OfficerArenaPlayerViewer viewer =
		                SceneManager.Instance.getSceneViewer<OfficerArenaPlayerViewer>(SceneID.OfficerArenaPlayer);
		            if (viewer == null)
		            {
		                viewer = SceneManager.Instance.loadScene<OfficerArenaPlayerViewer>(SceneID.OfficerArenaPlayer);
		            }
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Opens the country election scene with the vote list.
		    case (int)ResponseType.ClanVoteListResponse:
		        {
		            ClanVoteListResponse response = (ClanVoteListResponse) wrapper.response;
		            CountryElectionViewer viewer = SceneManager.Instance.loadScene<CountryElectionViewer>(SceneID.CountryElection);
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
                    break;
		        }
            // The clan knowledge goes to the technology panel inside the country affairs view,
            // only when both the view and its countryTechnology panel are present.
            case (int)ResponseType.PlayerClanKnowledgeResponse:
		        {
		            PlayerClanKnowledgeResponse response = (PlayerClanKnowledgeResponse) wrapper.response;
                    CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
                    if (viewer != null)
                    {
                        CountryTechnology tech = viewer.countryTechnology;
                        if (tech)
                        {
                            tech.Response = response;
                        }
                    }
		            break;
		        }
		    // An upgrade result goes to UpgradeResponse on the same technology panel.
		    case (int)ResponseType.ClanKnowledgeUpgradeResponse:
		        {
                    ClanKnowledgeUpgradeResponse response = (ClanKnowledgeUpgradeResponse) wrapper.response;
		            CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
		            if (viewer != null)
		            {
		                CountryTechnology tech = viewer.countryTechnology;
		                if (tech != null)
		                {
		                    tech.UpgradeResponse = response;
		                }
		            }
		            break;
		        }
		    // A research result goes to RDResponse on the same technology panel.
		    case (int)ResponseType.ClanKnowledgeRDResponse:
		        {
		            ClanKnowledgeRDResponse response = (ClanKnowledgeRDResponse) wrapper.response;
		            CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
		            if (viewer != null)
		            {
		                CountryTechnology tech = viewer.countryTechnology;
		                if (tech != null)
		                {
		                    tech.RDResponse = response;
		                }
		            }
		            break;
		        }
		    // A speed-up result goes to SpeedResponse on the same technology panel.
		    case (int)ResponseType.ClanKnowledgeSpeedResponse:
		        {
		            ClanKnowledgeSpeedResponse response = (ClanKnowledgeSpeedResponse) wrapper.response;
                    CountryAffairsViewer viewer = SceneManager.Instance.getSceneViewer<CountryAffairsViewer>(SceneID.CountryAffairs);
                    if (viewer != null)
                    {
                        CountryTechnology tech = viewer.countryTechnology;
                        if (tech != null)
                        {
                            tech.SpeedResponse = response;
                        }
                    }
		            break;
		        }
		    case (int)ResponseType.ActivityStartResponse:
		        {
		            ActivityStartResponse response = (ActivityStartResponse) wrapper.response;
                    // A clan fight request with 0, 0 is sent only for ActivityId 6, and only while
                    // a country fight map viewer is returned. Every other activity start is
                    // ignored here.
                    if (response.ActivityId == 6 && SceneManager.Instance.getSceneViewer(SceneID.CountryFightMapViewer) != null)
                    {
                        RequestFactory.SendClanFightRequest(0, 0);
                    }
		            break;
                }
		    case (int) ResponseType.EquipmentWashResponse:
		        {
					EquipmentWashResponse response = (EquipmentWashResponse)wrapper.response;
					// All equipment-wash results go to XiLianInfo, which splits them by ResType.
					XiLianInfo(response);
		            break;
		        }
		    // Opens the country fight notice scene with the entry data.
		    case (int)ResponseType.ClanFightEnterInterfaceResponse:
		        {
		            ClanFightEnterInterfaceResponse response = (ClanFightEnterInterfaceResponse) wrapper.response;
		            CountryFightNoticeViewer viewer = SceneManager.Instance.loadScene<CountryFightNoticeViewer>(SceneID.CountryFightNotice);
		            if (viewer != null)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Stronghold data goes to PointResponse on the country fight map viewer.
		    case (int)ResponseType.ClanFightPointResponse:
		        {
		            ClanFightPointResponse response = (ClanFightPointResponse) wrapper.response;
		            CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		            if (viewer != null)
		            {
		                viewer.PointResponse = response;
		            }
		            break;
		        }
		    // Route data goes to WaytResponse on the same map viewer.
		    case (int)ResponseType.ClanFightWaytResponse:
		        {
                    ClanFightWaytResponse response = (ClanFightWaytResponse)wrapper.response;
                    CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		            if (viewer != null)
		            {
		                viewer.WaytResponse = response;
		            }
		            break;
		        }
		    case (int)ResponseType.ClanFightMapResponse:
		        {
		            ClanFightMapResponse response = (ClanFightMapResponse) wrapper.response;
                    CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
                    // With no map view present, the map is kept in GameCache.FightMapResponse and
                    // the map viewer is queued as a lock scene with style 0. With the view
                    // present, it gets the map at once.
                    if (viewer == null)
		            {
                        GameCache.FightMapResponse = response;
                        SceneManager.Instance.AddLockScene(SceneID.CountryFightMapViewer, 0);
		            }
                    else
                    {
                        viewer.MapResponse = response;
                    }
		            break;
		        }
		    case (int)ResponseType.ClanFightPlayerBuffResponse:
		        {
		            ClanFightPlayerBuffResponse response = (ClanFightPlayerBuffResponse) wrapper.response;
		            // Re_type 100 goes to the country fight skill viewer. Any other value goes to
		            // FightMain inside the map viewer.
		            if (response.Re_type == 100)
		            {
                        CountryFightSkillViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightSkillViewer>(SceneID.CountryFightSkillViewer);
		                if (viewer != null)
		                {
		                    viewer.BuffResponse = response;
		                }
		            }
                    else
                    {
                        CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
                        if (viewer != null)
                        {
                            viewer.FightMain.BuffResponse = response;
                        }
		            }
		            break;
		        }
		    case (int)ResponseType.ClanFightPlayerBuffListResponse:
                {
                    ClanFightPlayerBuffListResponse response = (ClanFightPlayerBuffListResponse) wrapper.response;
                    CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
                    // With no map view present, the buff list is kept in GameCache.FightBuffList.
                    // Otherwise it goes straight to the map viewer's FightMain.
                    if (viewer == null)
		            {
                        GameCache.FightBuffList = response;
		            }
                    else
                    {
                        viewer.FightMain.BuffListResponse = response;
                    }
                    break;
		        }
		    // The player's own clan fight state goes to PlayerSelfResponse on the map viewer.
		    case (int)ResponseType.ClanFightPlayerSelfResponse:
		        {
		            ClanFightPlayerSelfResponse response = (ClanFightPlayerSelfResponse) wrapper.response;
                    CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
                    if (viewer != null)
                    {
                        viewer.PlayerSelfResponse = response;
		            }
		            break;
		        }
		    case (int)ResponseType.ClanFightResponse:
		        {
		            ClanFightResponse response = (ClanFightResponse) wrapper.response;
		            // On the world map, each result is appended to the map viewer's responseList.
		            // Results build up there rather than replacing the previous one.
		            if (GameCache.IsWorldMap)
		            {
		                CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                if (viewer != null)
		                {
		                    viewer.responseList.Add(response);
		                }
		            }
		            else
		            {
		                StandingWorldScript viewer = SceneManager.Instance.getSceneViewer<StandingWorldScript>(SceneID.StandingWorldView);
		                if (viewer != null)
		                {

		                }
		            }

		            break;
		        }
		    // Type chooses which nested field carries data: 1 fight data, 2 point interior, 3
		    // monster fight, 4 point player counts, 5 end award. Each is passed to the country
		    // fight viewers.
		    case (int)ResponseType.ClanFightResponse2:
		        {
		            ClanFightResponse2 response = (ClanFightResponse2) wrapper.response;
		            if (response.Type == 1)
		            {
                        CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                if (viewer != null)
		                {
                            viewer.FightDateResponse = response.FightResponse;
		                }
		            }
		            else if (response.Type == 2)
		            {
                        CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                if (viewer != null)
		                {
                            viewer.PointInsideResponse = response.ClanfightPointInsideResponse;
                        }
		            }
		            else if (response.Type == 3)
		            {
		                // A monster fight is forwarded only when its seat is a point and matches
		                // the map viewer's CurrentPlayerStrongholdId. Fights at other seats are
		                // dropped.
		                ClanFightSimpleFightDataResponse data = response.MonsterFightResponse;
		                if (data.FightSeat.IsPoint)
		                {
                            CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                    if (viewer != null && viewer.CurrentPlayerStrongholdId == data.FightSeat.SeatId)
		                    {
                                CountryFightWarViewer viewer2 = SceneManager.Instance.getSceneViewer<CountryFightWarViewer>(SceneID.CountryFightWarViewer);
		                        if (viewer2 != null)
		                        {
		                            viewer2.FightData2 = data;
		                        }
		                    }
		                }
		            }
		            else if (response.Type == 4)
		            {
                        CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                if (viewer != null)
		                {
		                    viewer.PointPlayerNum = response.PointPeopleList;
		                }
		            }
		            else if (response.Type == 5)
		            {
                        CountryFightMapViewer viewer = SceneManager.Instance.getSceneViewer<CountryFightMapViewer>(SceneID.CountryFightMapViewer);
		                if (viewer != null)
		                {
		                    // If EndPointState is 1 or the award's Clan_id is 0, six fight scenes
		                    // are removed and the census scene opens with the award. Otherwise the
		                    // award is kept on the map viewer as TempAwardResponse. For example,
		                    // EndPointState 0 with Clan_id 12 only stores it.
		                    if (viewer.EndPointState == 1 || response.EndAward.Clan_id == 0)
		                    {
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightWarViewer1);
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightWarViewer);
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightPlayerViewer);
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightSkillViewer1);
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightSkillViewer);
		                        SceneManager.Instance.RemoveScene(SceneID.CountryFightWarViewer_1);

		                        CountryCensusViewer viewer2 = SceneManager.Instance.loadScene <CountryCensusViewer >(SceneID.CountryFightWarEndViewer);
		                        viewer2.Response = response.EndAward;
                            }
		                    else
		                    {
		                        viewer.TempAwardResponse = response.EndAward;
		                    }
		                }
		            }
		            break;
		        }
		    // Type chooses both the nested field and the cross-server scene. Types 1, 5, 6, 7, 8
		    // and 9 get or load their view. Types 2, 3 and 4 always load. Type 6, for example,
		    // passes WeeOutResult to the second cross-server view.
		    case (int)ResponseType.NewCrossServerKingsResponse:
		        {
		            NewCrossServerKingsResponse response = (NewCrossServerKingsResponse) wrapper.response;
		            if (response.Type == 1)
		            {
                        CrossServerWar1ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar1ViewScript>(SceneID.BattleCrossServerView1);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar1ViewScript>(SceneID.BattleCrossServerView1);
		                }
		                viewer.Response = response.NewCrossServerKingsFightResponse;
		            }
		            else if (response.Type == 5)
		            {
                        CrossServerWar2ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                }
		                viewer.Response = response.FightWeedOut;
		            }
		            else if (response.Type == 6)
		            {
                        CrossServerWar2ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                }
		                viewer.WeedOutResponse = response.WeeOutResult;
		            }
                    else if (response.Type == 8)
		            {
                        CrossServerWar2ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                }
                        viewer.ScoreResponse = response.FightResultConfirmResponse;
		            }
		            else if (response.Type == 9)
		            {
                        CrossServerWar2ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar2ViewScript>(SceneID.BattleCrossServerView2);
		                }
		                viewer.RefightResponse = response.RefreshFoeResponse;
		            }
		            else if (response.Type == 7)
		            {
                        CrossServerWar4ViewScript viewer = SceneManager.Instance.getSceneViewer<CrossServerWar4ViewScript>(SceneID.BattleCrossServerView4);
		                if (viewer == null)
		                {
                            viewer = SceneManager.Instance.loadScene<CrossServerWar4ViewScript>(SceneID.BattleCrossServerView4);
		                }
		                viewer.ScoreResponse = response.ScoreRankResponse;
		            }
		            else if (response.Type == 2)
		            {
                        BattleCrossFightTableViewScript viewer = SceneManager.Instance.loadScene<BattleCrossFightTableViewScript>(SceneID.BattleCrossFightTable);
		                if (viewer != null)
		                {
		                    viewer.Response = response.NewCrossServerKingsFightTableResponse;
		                }
		            }
		            else if (response.Type == 3)
		            {
                        BattleCrossRecordSelfScript viewer = SceneManager.Instance.loadScene<BattleCrossRecordSelfScript>(SceneID.BattleCrossFightRecordScene);
		                if (viewer != null)
		                {
                            // Types 3 and 4 share one record scene. The static typeFight is set to
                            // Type before ListLog is assigned, and it records which of the two
                            // lists ListLog holds.
                            BattleCrossRecordSelfScript.typeFight = response.Type;
		                    viewer.ListLog = response.ListFightLog;
		                }
		            }
		            else if (response.Type == 4)
		            {
                        BattleCrossRecordSelfScript viewer = SceneManager.Instance.loadScene<BattleCrossRecordSelfScript>(SceneID.BattleCrossFightRecordScene);
		                if (viewer != null)
		                {
                            BattleCrossRecordSelfScript.typeFight = response.Type;
		                    viewer.ListLog = response.ListAgainst;
		                }
		            }
		            break;
		        }
		    // Opens the conquer map and gives it the world map data.
		    case (int) ResponseType.OpenWorldMapResponse:
		        {
		            OpenWorldMapResponse response = (OpenWorldMapResponse) wrapper.response;
		            ConquerMapViewScript viewer = SceneManager.Instance.loadScene<ConquerMapViewScript>(SceneID.ConquerMap);
		            if (viewer)
		            {
		                viewer.worldMapResponse = response;
		            }
		            break;
		        }
		    // Opens the world standings scene with the kill ranking.
		    case (int)ResponseType.KillNumRankListResponse:
		        {
		            KillNumRankListResponse response = (KillNumRankListResponse) wrapper.response;
		            StandingWorldScript viewer = SceneManager.Instance.loadScene<StandingWorldScript>(SceneID.StandingWorldView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Gets or loads the exclusive equipment view, then assigns the debris bag. The next
		    // two cases use the same view with other properties.
		    case (int)ResponseType.PlayerDebrisBagResponse:
		        {
		            PlayerDebrisBagResponse response = (PlayerDebrisBagResponse)wrapper.response;
		            ExclusiveEquipmentViewScript viewer = SceneManager.Instance.getSceneViewer<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    if (viewer == null)
                    {
	                    viewer = SceneManager.Instance.loadScene<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    }
		            if (viewer)
		            {
		                viewer.PDebrisBagResponse = response;
		            }
		            break;
		        }
		    // Same get-or-load view, with the special equipment panel data.
		    case (int)ResponseType.SpecialEquipmentPanelResponse:
		        {
		            SpecialEquipmentPanelResponse response = (SpecialEquipmentPanelResponse) wrapper.response;
                    ExclusiveEquipmentViewScript viewer = SceneManager.Instance.getSceneViewer<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    if (viewer == null)
                    {
	                    viewer = SceneManager.Instance.loadScene<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    }
		            if (viewer)
		            {
		                viewer.EEquipmentResponse = response;
		            }
		            break;
		        }
		    // Same get-or-load view, with the private store list.
		    case (int)ResponseType.PrivateListStoreResponse:
		        {
		            PrivateListStoreResponse response = (PrivateListStoreResponse) wrapper.response;
                    ExclusiveEquipmentViewScript viewer = SceneManager.Instance.getSceneViewer<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    if (viewer == null)
                    {
	                    viewer = SceneManager.Instance.loadScene<ExclusiveEquipmentViewScript>(SceneID.ExclusiveEquipmentDebrisView);
                    }
		            if (viewer)
		            {
		                viewer.PStoreResponse = response;
		            }
		            break;
		        }
		    // Gets or loads the exclusive level view, then assigns the map.
		    case (int)ResponseType.DoorsMapResponse:
		        {
		            DoorsMapResponse response = (DoorsMapResponse) wrapper.response;
                    ExclusiveLevel viewer = SceneManager.Instance.getSceneViewer<ExclusiveLevel>(SceneID.ExclusiveLevel);
                    if (viewer == null)
                    {
	                    viewer = SceneManager.Instance.loadScene<ExclusiveLevel>(SceneID.ExclusiveLevel);
                    }
		            viewer.Response = response;
		            break;
		        }
		    // Monster data goes to the exclusive level select view, if one is returned.
		    case (int)ResponseType.DoorsMonsterResponse:
		        {
		            DoorsMonsterResponse response = (DoorsMonsterResponse) wrapper.response;
		            ExclusiveLevelSelect viewer = SceneManager.Instance.getSceneViewer<ExclusiveLevelSelect>(SceneID.ExclusiveLevelSelect);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // The sweep result goes to DsResponse on the exclusive level view.
		    case (int)ResponseType.DoorsSweepResponse:
		        {
		            DoorsSweepResponse response = (DoorsSweepResponse) wrapper.response;
		            ExclusiveLevel viewer = SceneManager.Instance.getSceneViewer<ExclusiveLevel>(SceneID.ExclusiveLevel);
		            if (viewer)
		            {
		                viewer.DsResponse = response;
		            }
		            break;
		        }
		    // Opens the general fire scene with the response.
		    case (int)ResponseType.PublicResponse:
		        {
		            PublicResponse response = (PublicResponse) wrapper.response;
		            GeneralFireViewer viewer = SceneManager.Instance.loadScene<GeneralFireViewer>(SceneID.GeneralFire);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Army unit data goes to the adviser altar view, if one is returned.
		    case (int)ResponseType.ArmyUnitsResponse:
		        {
		            ArmyUnitsResponse response = (ArmyUnitsResponse) wrapper.response;
		            AdviserAltarViewer viewer = SceneManager.Instance.getSceneViewer<AdviserAltarViewer>(SceneID.AdviserAltarView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // A mining result goes to MResponse on the altar resource view.
		    case (int)ResponseType.MiningResponse:
		        {
		            MiningResponse response = (MiningResponse) wrapper.response;
		            AdviserAltarResourceViewer viewer = SceneManager.Instance.getSceneViewer<AdviserAltarResourceViewer>(SceneID.AdviserAltarResourceView);
		            if (viewer)
		            {
		                viewer.MResponse = response;
		            }
		            break;
		        }
		    // The main mining data goes to Response on the same resource view.
		    case (int)ResponseType.MiningMainResponse:
		        {
		            MiningMainResponse response = (MiningMainResponse) wrapper.response;
		            AdviserAltarResourceViewer viewer = SceneManager.Instance.getSceneViewer<AdviserAltarResourceViewer>(SceneID.AdviserAltarResourceView);
		            if (viewer)
		            {
		                viewer.Response = response;
		            }
		            break;
		        }
		    // Mining logs go to LogResponse on the same resource view.
		    case (int)ResponseType.MiningLogsResponse:
		        {
		            MiningLogsResponse response = (MiningLogsResponse) wrapper.response;
		            AdviserAltarResourceViewer viewer = SceneManager.Instance.getSceneViewer<AdviserAltarResourceViewer>(SceneID.AdviserAltarResourceView);
		            if (viewer)
		            {
		                viewer.LogResponse = response;
		            }
		            break;
		        }
		    // If the announcement view is present, it gets the clan notices directly. Otherwise
		    // the notices are stored on the static mResponse and shown on a country notice button
		    // under noticeView, which is created once from a prefab.
		    case (int)ResponseType.ClanNoticeListResponse:
		        {
		            ClanNoticeListResponse response = (ClanNoticeListResponse) wrapper.response;
		            AnnouncementViewer2 viewer = SceneManager.Instance.getSceneViewer<AnnouncementViewer2>(SceneID.AnnouncementView);
		            if (viewer != null)
		            {
		                viewer.CountryResponse = response;
		            }
		            else
		            {
		                #region 创建小喇叭铺助内容
		                if (AnnouncementViewer2.mResponse != null)
		                {
		                    AnnouncementViewer2.mResponse.ClanNoticeList = response;
		                }
		                if (SceneManager.Instance.noticeView.NCpuntry == null)
		                {
		                    // Object here is UnityEngine.Object. The button is instantiated under
		                    // noticeView's gameObject only while NCpuntry is null, so later
		                    // notices reuse the same button.
		                    Object go = PrefabComponentManager.instance.GetPrefabComponent(Param.COUNTRY_NOTICE_BUTTON);
		                    if (go != null)
		                    {
								SceneManager.Instance.noticeView.NCpuntry = Utils.getInst(SceneManager.Instance.noticeView.gameObject, go).GetComponent<global::NoticeButtonCountry>();
		                    }
		                }
                        // When mResponse exists, its ClanNoticeList was just set to this response.
                        // Both sides of the conditional therefore deliver the same notice list to
                        // the button.
                        SceneManager.Instance.noticeView.NCpuntry.Response = AnnouncementViewer2.mResponse != null ? AnnouncementViewer2.mResponse.ClanNoticeList : response;
                        #endregion
		            }
                    break;
		        }
		    // The soul stone bag goes to InitItem on the package view, if one is returned.
		    case (int)ResponseType.PlayerLivingStoneBagResponse:
		        {
		            PlayerLivingStoneBagResponse response = (PlayerLivingStoneBagResponse) wrapper.response;
                    SoulStonePackageViewScript viewer = SceneManager.Instance.getSceneViewer<SoulStonePackageViewScript>(SceneID.SoulStonePackageView);
		            if (viewer)
		            {
		                viewer.InitItem(response);
		            }
		            break;
		        }
		    // Opens the soul stone scene in Exchange mode. The shop data fills the first slot and
		    // the merge slot is null.
		    case (int)ResponseType.LivingStoneShopResponse:
		        {
		            LivingStoneShopResponse response = (LivingStoneShopResponse) wrapper.response;
		            SoulStoneExchangeView viewer = SceneManager.Instance.loadScene<SoulStoneExchangeView>(SceneID.SoulStoneExchangeView);
		            if (viewer)
		            {
		                viewer.OpenType(SoulWindowOpenType.Exchange, response, null);
		            }
		            break;
		        }
		    // Opens the same scene in Merge mode. The upgrade list fills the second slot and the
		    // shop slot is null.
		    case (int)ResponseType.LivingStoneUpgradeListResponse:
		        {
		            LivingStoneUpgradeListResponse response = (LivingStoneUpgradeListResponse) wrapper.response;
		            SoulStoneExchangeView viewer = SceneManager.Instance.loadScene<SoulStoneExchangeView>(SceneID.SoulStoneExchangeView);
		            if (viewer)
		            {
		                viewer.OpenType(SoulWindowOpenType.Merge, null, response);
		            }
		            break;
		        }
		    case (int)ResponseType.LivingStoneBagResponse:
		        {
		            LivingStoneBagResponse response = (LivingStoneBagResponse) wrapper.response;
		            break;
		        }
            // The new name is written to PlayerManager as the userName property.
            case (int)ResponseType.NewUserNameResponse:
                {
                    NewUserNameResponse response = (NewUserNameResponse)wrapper.response;
                    PlayerManager.instance.SetProperty(Property.userName, response.UserName);
                    break;
                }
            // The nation map goes to the country dungeon viewer, if one is returned.
            case (int)ResponseType.NationMapResponse:
                {
                    NationMapResponse response = (NationMapResponse)wrapper.response;
                    CountryDungeonView viewer = SceneManager.Instance.getSceneViewer<CountryDungeonView>(SceneID.CountryDungeonView);
                    if (viewer != null)
                    {
                        viewer.MapResponse = response;
                    }
                    break;
                }
        }
    }

    public void DataUpdate<T>(System.Object o, T t)
    {
        NationMapResponse current = o as NationMapResponse;
        NationMapResponse next = t as NationMapResponse;
    }

	/// <summary>
	/// Splits an equipment-wash response by ResType 0 to 8 and sends its nested payload to the
	/// production view's item info panel, the batch wash view and PackageManager. A null response
	/// is logged and ignored, and a ResType outside 0 to 8 matches no case.
	/// </summary>
	void XiLianInfo (EquipmentWashResponse m_response)
	{
		if (m_response == null) 
		{
			Debug.Log ("error!");
			return;
		}

		switch (m_response.ResType) 
		{
	    case 0:
	        {
	            // Base wash data goes both to the item info panel inside the production view and
	            // to the batch wash view. Each is updated only when present.
	            EquipmentWashBaseDataResponse EquipmentWashBaseDataResponse = m_response.EquipmentWashBaseDataResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer<ProductionViewScript>(SceneID.ProductionViewScript);
	            UpgradeXiLianAllViewer UpgradeXiLianAllViewScript = SceneManager.Instance.getSceneViewer<UpgradeXiLianAllViewer>(SceneID.UpgradeXiLianAllViewScript);
	            if (productionViewScript != null)
	            {
	                ProductionItemInfoScript theScript = productionViewScript.itemInfo;
	                if (theScript != null)
	                {
                        theScript.EquipmentWashBaseDataResponse = EquipmentWashBaseDataResponse;
	                }
	            }
	            if (UpgradeXiLianAllViewScript != null)
	            {
	                UpgradeXiLianAllViewScript.EquipmentWashBaseDataResponse = EquipmentWashBaseDataResponse;
	            }
	        }
				break;

	    case 1:
	        {
	            // The unlock result refreshes the item info panel. PackageManager gets the nested
	            // bag in every case, even when no production view is returned.
	            EquipmentWashOpenResponse EquipmentWashOpenResponse = m_response.EquipmentWashOpenResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer< ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript != null)
	            {
	                ProductionItemInfoScript theScript = productionViewScript.itemInfo;
	                if (theScript != null)
	                {
	                    theScript.UnlockXiLian(EquipmentWashOpenResponse);
	                }
	            }
	            PackageManager.instance.UpdateBagResponse(EquipmentWashOpenResponse.BagResponse);
	        }
				break;

	    case 2:
	        {
	            // The production view refreshes its item only when it is present and the nested
	            // response is not null. The bag update runs in both cases.
	            EquipmentNormalWashResponse EquipmentNormalWashResponse = m_response.EquipmentNormalWashResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer< ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript != null && EquipmentNormalWashResponse != null)
	            {
	                productionViewScript.OnXiLianItem(EquipmentNormalWashResponse.BagResponse);
	            }
	            PackageManager.instance.UpdateBagResponse(EquipmentNormalWashResponse.BagResponse);
	        }
				break;

	    case 3:
	        {
	            // After the production view refreshes the item, the advancement animation is
	            // played on its item info panel. The bag is updated in every case.
	            EquipmentWashUpgradeResponse EquipmentWashUpgradeResponse = m_response.EquipmentWashUpgradeResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer<ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript != null && EquipmentWashUpgradeResponse != null)
	            {
	                productionViewScript.OnXiLianItem(EquipmentWashUpgradeResponse.BagResponse);
	                ProductionItemInfoScript itemScript = productionViewScript.itemInfo;
	                if (itemScript != null)
	                {
	                    itemScript.PlayJinJieAnimation();
	                }
	            }
	            PackageManager.instance.UpdateBagResponse(EquipmentWashUpgradeResponse.BagResponse);
	        }
				break;

	    case 4:
	        {
	            // The batch wash result goes to the batch wash view's EquipmentBatchWashResponse.
	            EquipmentBatchWashResponse EquipmentBatchWashResponse = m_response.EquipmentBatchWashResponse;
	            UpgradeXiLianAllViewer UpgradeXiLianAllViewScript = SceneManager.Instance.getSceneViewer<UpgradeXiLianAllViewer>(SceneID.UpgradeXiLianAllViewScript);
	            if (UpgradeXiLianAllViewScript != null)
	            {
	                UpgradeXiLianAllViewScript.EquipmentBatchWashResponse = EquipmentBatchWashResponse;
	            }
	        }
				break;

	    case 5:
	        {
	            // The item details reach the batch view only when both the nested response and its
	            // BagResponse are present. The production view and PackageManager get the same
	            // BagResponse.
	            EquipmentCompleteBatchWashResponse EquipmentCompleteBatchWashResponse = m_response.EquipmentCompleteBatchWashResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer< ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript != null && EquipmentCompleteBatchWashResponse != null)
	            {
	                productionViewScript.OnXiLianItem(EquipmentCompleteBatchWashResponse.BagResponse);
	            }
	            UpgradeXiLianAllViewer UpgradeXiLianAllViewScript = SceneManager.Instance.getSceneViewer< UpgradeXiLianAllViewer>(SceneID.UpgradeXiLianAllViewScript);
	            if (UpgradeXiLianAllViewScript != null && EquipmentCompleteBatchWashResponse != null && EquipmentCompleteBatchWashResponse.BagResponse != null)
	            {
	                UpgradeXiLianAllViewScript.ItemDetailResponse = EquipmentCompleteBatchWashResponse.BagResponse.ItemDetail;
	            }
	            PackageManager.instance.UpdateBagResponse(EquipmentCompleteBatchWashResponse.BagResponse);
	        }
				break;

	    case 6:
	        {
	            // Wash stone shop data goes to the item info panel inside the production view.
	            WashStoneShopResponse WashStoneShopResponse = m_response.WashStoneShopResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer<ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript != null)
	            {
	                ProductionItemInfoScript theScript = productionViewScript.itemInfo;
	                if (theScript != null)
	                {
	                    theScript.WashStoneShopResponse = WashStoneShopResponse;
	                }
	            }
	        }
				break;

	    case 7:
	        {
	            // A wash stone purchase result goes to the same item info panel.
	            WashStoneBuyResponse WashStoneBuyResponse = m_response.WashStoneBuyResponse;
	            ProductionViewScript productionViewScript = SceneManager.Instance.getSceneViewer< ProductionViewScript>(SceneID.ProductionViewScript);
	            if (productionViewScript)
	            {
	                ProductionItemInfoScript theScript = productionViewScript.itemInfo;
	                if (theScript != null)
	                {
	                    theScript.WashStoneBuyResponse = WashStoneBuyResponse;
	                }
	            }
	        }
				break;

	    case 8:
	        {
	            // The incoming WashDataList is wrapped in a new EquipmentBatchWashResponse, so the
	            // batch view receives it through the same property as ResType 4. Only WashDataList
	            // is copied, and the other fields keep their defaults.
	            InEquipmentBatchWashResponse InEquipmentBatchWashResponse = m_response.InEquipmentBatchWashResponse;
	            UpgradeXiLianAllViewer UpgradeXiLianAllViewScript = SceneManager.Instance.getSceneViewer<UpgradeXiLianAllViewer>(SceneID.UpgradeXiLianAllViewScript);
	            if (UpgradeXiLianAllViewScript != null)
	            {
	                var temp = new EquipmentBatchWashResponse();
	                temp.WashDataList = InEquipmentBatchWashResponse.WashDataList;
	                UpgradeXiLianAllViewScript.EquipmentBatchWashResponse = temp;
	            }
	        }
				break;
		}
	}

}
