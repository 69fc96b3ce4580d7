/*
 * Bridges the game to a Java SDK class on Android. Each public static method names a Java static
 * method and passes it at most one argument, which is usually a JSON string built here with
 * LitJson. Every void call goes through callAndroidSdk, which opens the Java class, invokes the
 * method and disposes the handle, so no Java state is kept between calls. Login and pay payloads
 * depend on GameInfo.instance.SdkType, and the pay payload also reads player properties and cached
 * server data. getExtraValue is the only method that returns a value, and it reads that value back
 * from Java synchronously.
 */
using System;
using System.Text;
using com.think.data.cache.player;
using com.think.manager.dialog;
using com.think.url;
using LitJson;
using UnityEngine;

public class AndroidGameSdk : MonoBehaviour
{
    /// <summary>
    /// Fully qualified Java class name; both callAndroidSdk and getExtraValue resolve their static
    /// methods on it.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.think.game.sdk.SdkRoot";

    /// <summary>
    /// Amount passed to the latest pay call, stored before the Java call is made; it stays 0 until
    /// pay runs.
    /// </summary>
    public static int currentPrice = 0;

    /// <summary>
    /// 设置sdk类型
    /// </summary>
    /// <param name="sdkType"></param>
    public static void setSdkType(int sdkType)
    {
        // The type is sent as a plain int argument, not as JSON.
        callAndroidSdk("setSdkType", sdkType);
    }

    /// <summary>
    /// 初始化SDK
    /// </summary>
    public static void initSdk()
    {
        // getInitSdkParam builds nothing, so the init call always carries an empty string.
        callAndroidSdk("initSdk", getInitSdkParam());
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public static void login()
    {
        // The payload depends on the SDK type; only one channel sends stored credentials, and
        // every other type sends an empty string.
        callAndroidSdk("login", getLoginParam());
    }


    public static void login(int loginType)
    {
        // Sends only the login type, so loginType 2 becomes {"loginType":2}.
        callAndroidSdk("login", getLoginParam(loginType));
    }
    /// <summary>
    /// 登出
    /// </summary>
    public static void logout()
    {
        // No argument is passed, so callAndroidSdk forwards an empty params array.
        callAndroidSdk("logout");
    }

    /// <summary>
    /// 充值
    /// </summary>
    public static void pay(int mount, string tradeNo, int payType)
    {
        currentPrice = mount;
        callAndroidSdk("pay", getPayParam(mount, tradeNo, payType));
    }

    /// <summary>
    /// 分享
    /// </summary>
    public static void share()
    { 
        callAndroidSdk("share");
    }

    /// <summary>
    /// 进入页面
    /// </summary>
    /// <param name="webSite">Web site.</param>
    public static void enterPage(string webSite)
    {
        // Reuses the generic setValue builder, which wraps the address as {"webSite": value}.
        callAndroidSdk("enterPage", getSetValueParam(new string[] { "webSite" }, new object[] { webSite }));
    }

    /// <summary>
    /// 设置guid
    /// </summary>
    /// <param name="guid">Guid.</param>
    public static void setGuid(string guid)
    {
        // The guid is sent as a raw string argument rather than JSON.
        callAndroidSdk("setGuid", guid);
    }

    /// <summary>
    /// 进入ui界面(非平台ui)
    /// </summary>
    /// <param name="uiType">User interface type.</param>
    /// <param name="properties">Properties.</param>
    /// <param name="uiValues">User interface values.</param>
    public static void enterUI(int uiType, string[] properties, object[] uiValues)
    {
        // uiType is always sent; the extra pairs are added only when both arrays are non-null and
        // the same length.
        callAndroidSdk("enterUI", getEnterUiParam(uiType, properties, uiValues));
    }

    /// <summary>
    /// 退出SDK
    /// </summary>
    public static void exitSdk()
    {
        callAndroidSdk("exitSdk");
    }

    /// <summary>
    /// 设置值
    /// </summary>
    /// <param name="properties">Properties.</param>
    /// <param name="values">Values.</param>
    public static void setValue(string[] properties, object[] values)
    {
        // Properties {"a","b"} with values {1,true} produce {"a":1,"b":true}.
        callAndroidSdk("setValue", getSetValueParam(properties, values));
    }

    /// <summary>
    /// 获取额外的值
    /// </summary>
    /// <returns>The extra value.</returns>
    /// <param name="valueType">Value type.</param>
    public static string getExtraValue(int valueType)
    {
        // A fresh Java class handle is opened for this call and released by the using block.
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            // Returns the Java method's string result directly, unlike the void calls made through
            // callAndroidSdk.
            return jc.CallStatic<string>("getExtraValue", valueType);
        }
    }

    /// <summary>
    /// 调用Android SDK
    /// </summary>
    /// <param name="function">Function.</param>
    private static void callAndroidSdk(string function, params object[] args)
    {
        Debug.Log("send Login requestiiiiiiiiiiiiifunction=" + function);
        // args are forwarded as the Java call's arguments; an empty array calls the Java method
        // with no arguments.
        using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            jc.CallStatic(function, args);
        }
    }

    private static string getInitSdkParam()
    {
        return string.Empty;
    }

    private static string getLoginParam()
    {
        int sdkType = GameInfo.instance.SdkType;
        switch (sdkType)
        {
            // Reads the saved account and password from PlayerPrefs, defaulting to empty, so
            // nothing saved yields {"account":"","password":""}.
            case EmunChannelType.M4399:
                string name = PlayerPrefs.GetString(GameCache.USER_NAME_KEY, string.Empty);
                string pwd = PlayerPrefs.GetString(GameCache.PASS_WORD_KEY, string.Empty);
                StringBuilder sb1 = new StringBuilder();
                JsonWriter writer1 = new JsonWriter(sb1);
                writer1.WriteObjectStart();
                writeJson(writer1, "account", name);
                writeJson(writer1, "password", pwd);
                writer1.WriteObjectEnd();
                return sb1.ToString();
            default:
          
                return string.Empty;
        }
    }

    private static string getLoginParam(int loginType)
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writeJson(writer, "loginType", loginType);
        writer.WriteObjectEnd();
        return sb.ToString();
    }

    private static string getPayParam(int mount, string tradeNo, int payType)
    {

        // Three payload shapes are chosen by SDK type, and only TY_SDK_TYPE includes payType.
        switch (GameInfo.instance.SdkType)
        {
            case GameSdkType.TY_SDK_TYPE:
                StringBuilder sb2 = new StringBuilder();
                JsonWriter writer2 = new JsonWriter(sb2);
                writer2.WriteObjectStart();
                writeJson(writer2, "payType", payType);
                writeJson(writer2, "mount", mount);
                writeJson(writer2, "tradeNo", tradeNo);
                writer2.WriteObjectEnd();
                return sb2.ToString();
            // These types also receive role and server context: gold balance, vip level, player
            // level, role name, role id, and server name and id. Each is read at the moment pay is
            // called.
            case GameSdkType.WKTY_SDK_TYPE:
            case GameSdkType.WKTY_SDK_TYPE_YY:
            case GameSdkType.YPWZ_TW_SDK_TYPE:
            case GameSdkType.WKTY_SDK_TYPE_YDMM:
            case GameSdkType._37WAN_SDK_TYPE:
            case GameSdkType.WKTY_SDK_TYPE_DKWAN:
                StringBuilder sb = new StringBuilder();
                JsonWriter writer = new JsonWriter(sb);
                writer.WriteObjectStart();
                writeJson(writer, "mount", mount);
                writeJson(writer, "tradeNo", tradeNo);
                writeJson(writer, "balance", Convert.ToInt32(PlayerManager.instance.GetProperty(Property.gold)));
                writeJson(writer, "vip", Convert.ToInt32(PlayerManager.instance.GetProperty(Property.vipLvl)));
                writeJson(writer, "level", Convert.ToInt32(PlayerManager.instance.GetProperty(Property.playerLevel)));
                writeJson(writer, "roleName", Convert.ToString(PlayerManager.instance.GetProperty(Property.userName)));
                writeJson(writer, "roleId", GameCache.playerUserid);
                writeJson(writer, "serverName", GameCache.sResponse.Server_name);
                writeJson(writer, "serverId", GameCache.sResponse.Server_id);
                writer.WriteObjectEnd();
                return sb.ToString();
            // The fallback for all other types sends mount, tradeNo and level; pay(600, "A1", 2)
            // at level 30 yields {"mount":600,"tradeNo":"A1","level":30}.
            default:
                StringBuilder sb1 = new StringBuilder();
                JsonWriter writer1 = new JsonWriter(sb1);
                writer1.WriteObjectStart();
                writeJson(writer1, "mount", mount);
                writeJson(writer1, "tradeNo", tradeNo);
                int level = Convert.ToInt32(PlayerManager.instance.GetProperty(Property.playerLevel));
                writeJson(writer1, "level", level);
                writer1.WriteObjectEnd();
                return sb1.ToString();

        }



    }

    private static string getEnterUiParam(int uiType, string[] properties, object[] uiValues)
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        writeJson(writer, "uiType", uiType);
        // With null or mismatched arrays the loop is skipped, leaving only uiType in the object.
        if (properties != null && uiValues != null && properties.Length == uiValues.Length)
        {
            for (int i = 0; i < properties.Length; ++i)
            {
                // The type must match exactly: only int, string, bool and byte are written, so a
                // long or float value is dropped together with its key.
                Type t = uiValues[i].GetType();
                if (t == typeof(int))
                {
                    writeJson(writer, properties[i], (int)uiValues[i]);
                }
                else if (t == typeof(string))
                {
                    writeJson(writer, properties[i], (string)uiValues[i]);
                }
                else if (t == typeof(bool))
                {
                    writeJson(writer, properties[i], (bool)uiValues[i]);
                }
                else if (t == typeof(byte))
                {
                    writeJson(writer, properties[i], (byte)uiValues[i]);
                }
            }
        }
        writer.WriteObjectEnd();
        return sb.ToString();
    }

    private static string getSetValueParam(string[] properties, object[] values)
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter writer = new JsonWriter(sb);
        writer.WriteObjectStart();
        // Null or mismatched arrays produce the empty object {}.
        if (properties != null && values != null && properties.Length == values.Length)
        {
            for (int i = 0; i < properties.Length; ++i)
            {
                // Uses the same exact-type filter as getEnterUiParam; values of unlisted types are
                // skipped.
                Type t = values[i].GetType();
                if (t == typeof(int))
                {
                    writeJson(writer, properties[i], (int)values[i]);
                }
                else if (t == typeof(string))
                {
                    writeJson(writer, properties[i], (string)values[i]);
                }
                else if (t == typeof(bool))
                {
                    writeJson(writer, properties[i], (bool)values[i]);
                }
                else if (t == typeof(byte))
                {
                    writeJson(writer, properties[i], (byte)values[i]);
                }
            }
        }
        writer.WriteObjectEnd();
        return sb.ToString();
    }

    /// <summary>
    /// Writes one key/value pair; the caller must already have an object open on the writer.
    /// </summary>
    private static void writeJson(JsonWriter writer, string property, int value)
    {
        writer.WritePropertyName(property);
        writer.Write(value);
    }

    private static void writeJson(JsonWriter writer, string property, string value)
    {
        writer.WritePropertyName(property);
        writer.Write(value);
    }

    private static void writeJson(JsonWriter writer, string property, bool value)
    {
        writer.WritePropertyName(property);
        writer.Write(value);
    }
    /// <summary>
    /// Byte values are written as JSON numbers through int, so a byte 7 is written as 7.
    /// </summary>
    private static void writeJson(JsonWriter writer, string property, byte value)
    {
        writer.WritePropertyName(property);
        writer.Write((int)value);
    }
}
