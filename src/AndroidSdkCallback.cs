/*
 * Receives SDK results as JSON text and routes them to handlers by callbackType. OnGameSdkCallback
 * parses each message once, reads its callbackType, numeric code and data, and hands code and data
 * to one handler; unknown types are ignored. In the handlers, code 10 is the success path, while
 * the comments label 11 and 12 as exception or unverified and as failure. A successful login may
 * lock the scene and start a server login. Account change and logout both tear the session down
 * through LogOutSuccess. GetValue answers the SDK through AndroidGameSdk.setValue.
 */
using com.think.data.cache.lockscene;
using com.think.io;
using com.think.io.processor;
using com.think.manager.chat;
using com.think.manager.dialog;
using com.think.url;
using LitJson;
using UnityEngine;

public class AndroidSdkCallback : MonoBehaviour
{
    #region callback方法

    public void OnGameSdkCallback(string message)
    {
        Debug.Log("OnGameSdkCallback:::" + message);

        JsonData jd = JsonMapper.ToObject(message);

        // These casts require callbackType to be a JSON string and code a JSON int; LitJson throws
        // on any other shape.
        string callbackType = (string)jd["callbackType"];

        int code = (int)jd["code"];

        // data may hold any JSON shape; each handler decides how to read it.
        JsonData data = jd["data"];

        Debug.Log("OnGameSdkCallback:::callbackType=" + callbackType + "/code=" + code);

        switch (callbackType)
        {
            case "Dialog":
                onDialog(code, data);
                break;

            case "InitSDK":
                onInitSdk(code, data);
                break;

            case "Login":
                onLogin(code, data);
                break;

            case "Logout":
                onLogout(code, data);
                break;

            case "Pay":
                onPay(code, data);
                break;

            case "EnterUI":
                onEnterUi(code, data);
                break;

            case "ExitSdk":
                onExitSdk(code, data);
                break;

            case "GetValue":
                onGetValue(code, data);
                break;
            // The key must match this spelling exactly to reach the account-change handler.
            case "ChangerAccunot":
                onChangerUserAccount(code,data);
                break;
        }
    }

    private void onDialog(int code, JsonData data)
    {
        // Every code is accepted and no action is taken.
        switch (code)
        {
            case 1:
                break;

            case 2:
                break;

            case 3:
                break;
        }
    }

    private void onInitSdk(int code, JsonData data)
    {
        switch (code)
        {
            case 10:
                break;

            case 11:
                break;

            case 12:
                // Only code 12 is shown to the player, as a dialog about SDK initialisation
                // failing.
                DialogManager.instance.OpenDialog("初始化SDK失败");
                break;
        }
    }

    private void onLogin(int code, JsonData data)
    {
        switch (code)
        {
            case 10:  // 登录成功
                // A forced update takes priority: the version dialog opens, and neither the lock
                // nor the login request happens.
                if (SceneManager.Instance.versionController.isMustUpdateApk())
                {
                    SceneManager.Instance.versionController.openVersionDialog();
                    return;
                }

                //平台渠道登陆锁屏
                if (GameInfo.instance.SdkType != GameSdkType.TY_SDK_TYPE)
                {
                    // The lock waits for either the login or the logout socket response, with
                    // MinTime set to 10; TY_SDK_TYPE logins skip it.
                    LockSceneItem lockItem = new LockSceneItem();
                    lockItem.Style = (byte)LockSceneItem.StyleType.SocketResponse;
                    lockItem.Responses = new byte[2]{ Opcode.E_UserLogin_LoginResponse,  Opcode.E_UserLogin_LogoutResponse};
                    lockItem.ResponseTypes = new byte[2] { 99, 99 };
                    lockItem.MinTime = 10f;
                    SceneManager.Instance.AddLockScene(lockItem);
                }

                Debug.Log("GameInfo.instance.LoginRequestType=" + GameInfo.instance.LoginRequestType);

                // A type of 0 or less sends nothing; otherwise the type is cast to byte for the
                // request.
                if (GameInfo.instance.LoginRequestType > 0)
                {
                    sendLoginRequest();   
                }
                break;

            case 11: // (未认证)实名认证
                break;

            case 12: // 登录失败
                DialogManager.instance.OpenDialog("登录失败");
                break;
        }
    }

    private void sendLoginRequest()
    {
        // The three identity values are read synchronously from the SDK before any network step.
        string userid = AndroidGameSdk.getExtraValue(GameSdkExtraValueType.USER_ID);
        string channelId = AndroidGameSdk.getExtraValue(GameSdkExtraValueType.CHANNEL_ID);
        string username = AndroidGameSdk.getExtraValue(GameSdkExtraValueType.USER_NAME);

        // Connects to the login server chosen by URLSelector, then builds the login request from
        // the SDK identity; the trailing 0 and null are passed as they stand.
        Utils.ConnectToServer(URLSelector.instance.LoginServerIp, URLSelector.instance.LoginServerPort);

        RequestFactory.GetLoginRequest((byte)GameInfo.instance.LoginRequestType, userid, channelId, username, 0, null);
    }

    private void onChangerUserAccount(int code, JsonData data)
    {
        Logger.Log("onChangerUserAccount---------------------" + code);
        switch (code)
        {
            case 10:
                // Tears the session down first and then logs in again with the new SDK identity,
                // without the LoginRequestType check that onLogin makes.
                LogOutSuccess();
                sendLoginRequest();
                break;
        }

    }

    /// <summary>
    /// 注销账号成功
    /// </summary>
    public static void LogOutSuccess()
    {
        // Does nothing unless ChangeUserAccount is set, so a logout callback alone leaves the
        // session in place.
        if (GameInfo.instance.ChangeUserAccount)
        {
            QueueCache.instance.reset();
            SocketClient.instance.Disconnect();
            SceneManager.Instance.Release();
            // Both the scene id and the scene are removed, for scene 50113 and then for the server
            // view.
            SceneManager.Instance.RemoveSceneId(50113);
            SceneManager.Instance.RemoveScene(50113);
            SceneManager.Instance.RemoveSceneId(SceneID.ServerView);
            SceneManager.Instance.RemoveScene(SceneID.ServerView);
            LoginViewScript _login = SceneManager.Instance.getSceneViewer<LoginViewScript>(SceneID.LoginView);
            Logger.Log("LogOutSuccess---------------------");
            // An already loaded login view is reinitialised and reactivated; otherwise the login
            // view is loaded fresh.
            if (_login != null)
            {
                _login.Init();	
                Utils.SetActive(_login.gameObject, true);
            }
            else
            {
                _login = SceneManager.Instance.loadScene<LoginViewScript>(SceneID.LoginView);

            }
        }

    }

    private void onLogout(int code, JsonData data)
    {
        switch (code)
        {
            case 10: //注销成功
                Logger.Log("onLogout---------------------");
                LogOutSuccess();
                break;

            case 11: // 异常
                break;

            case 12: // 失败
                break;
        }
    }

    private void onPay(int code, JsonData data)
    {
        switch (code)
        {
            case 10: // 充值成功
                switch (GameInfo.instance.SdkType)
                {
                    case GameSdkType.TY_SDK_TYPE:
                        break;

                    // This SDK type is shown an order-submitted message instead of the success
                    // message.
                    case 1023:
                        DialogManager.instance.OpenDialog("订单已提交");
                        break;

                    default:
                        DialogManager.instance.OpenDialog("充值成功");
                        break;
                }
                break;

            case 11: // 异常
                break;

            case 12: // 充值失败
                // On failure, data must be a JSON string, and it is shown directly as the dialog
                // text.
                string msg = (string)data;
                DialogManager.instance.OpenDialog(msg);
                break;
        }
    }

    private void onEnterUi(int code, JsonData data)
    {
        switch (code)
        {
            case 10:
                break;

            case 11:
                break;

            case 12:
                break;
        }
    }

    private void onExitSdk(int code, JsonData data)
    {
        switch (code)
        {
            case 10: //  退出SDK
                // Quits only when the game uses the SDK exit UI; otherwise the exit callback has
                // no effect.
                if (GameInfo.instance.UseSdkExitUI)
                {
                    //退出应用
                    RequestFactory.sendExitGameRequest(null);
                    // The exit request is sent and friend chat logs are saved before
                    // Application.Quit ends the app.
                    ChatManager.instance.AllFriendChatLogSave();
                    Application.Quit();
                }
                break;

            case 11:
                break;

            case 12:
                break;
        }
    }

    private void onGetValue(int code, JsonData data)
    {
        switch (code)
        {
            case 10:
                // data carries the requested value type, which is turned into text and then parsed
                // with Convert.ToInt32.
                int valueType = System.Convert.ToInt32(data.ToString());

                switch (valueType)
                {
                    case AndroidGetValueType.HAS_LOCAL_IP:
                        string ip = Network.player.ipAddress;
                        // Replies with {"localIp": address}; the string array is accepted as
                        // object[] through array covariance.
                        AndroidGameSdk.setValue(new string[] { "localIp" }, new string[] { ip });
                        break;
                }
                break;
        }
    }

    #endregion
}
