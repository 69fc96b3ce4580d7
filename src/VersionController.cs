/*
 * Checks the version at startup. Start downloads the version file from the version check URL; when
 * its version differs from GameInfo.instance.ClientVersion, it keeps an UpadateGame holding the
 * tips, version and must flag. An optional update opens the dialog at once, while a mandatory one
 * is only kept, so isMustUpdateApk reports it and openVersionDialog can show it later. The class
 * also reads bundled JSON text assets and records application quit in IsQuit.
 */
using System.Collections;
using com.think.url;
using LitJson;
using UnityEngine;

/// <summary>
/// 版本控制：读取随包的数据文件（Resources/json/名称）；启动时从资源服务器读取最新版本，有新版本时提示更新安装包。
/// 版本文件：{"version":"1.0.1","isMust":true,"importTip":"...","otherTip":"..."}
/// </summary>
public class VersionController : MonoBehaviour
{
    /// <summary>
    /// 程序正在退出
    /// </summary>
    public static bool IsQuit;

    // 比本包新的版本，没有时为 null
    private UpadateGame latest;

    /// <summary>
    /// 读取数据文件的文本，没有该文件时返回 null
    /// </summary>
    public string loadText(string name)
    {
        // Resources.Load takes a path relative to a Resources folder, without the file extension.
        TextAsset text = Resources.Load("json/" + name) as TextAsset;
        if (text == null)
        {
            return null;
        }
        return text.text;
    }

    IEnumerator Start()
    {
        WWW www = new WWW(URLSelector.instance.version_check_Url);
        yield return www;
        // A failed download leaves latest null, so no update is offered and isMustUpdateApk
        // returns false.
        if (!string.IsNullOrEmpty(www.error))
        {
            yield break;
        }
        JsonData data = JsonMapper.ToObject(www.text);
        string version = data["version"].ToString();
        // This is plain string inequality, not an ordering: any version text other than the
        // client's creates an update entry.
        if (version != GameInfo.instance.ClientVersion)
        {
            // isMust is parsed from the JSON value's text, UpdateNow is the update action, and the
            // last argument is passed as null.
            latest = new UpadateGame(data["importTip"].ToString(), data["otherTip"].ToString(), version, bool.Parse(data["isMust"].ToString()), UpdateNow, null);
            if (!latest.IsMust)
            {
                openVersionDialog();
            }
        }
    }

    /// <summary>
    /// 是否必须更新安装包
    /// </summary>
    public bool isMustUpdateApk()
    {
        return latest != null && latest.IsMust;
    }

    /// <summary>
    /// 打开更新提示：更新、下一次或退出（强制更新时）
    /// </summary>
    public void openVersionDialog()
    {
        if (latest == null)
        {
            return;
        }
        // Each call creates a new holder object under the scene manager's root and instantiates
        // the dialog prefab beneath it.
        GameObject parent = new GameObject("UpadateGame");
        parent.transform.parent = SceneManager.Instance.root.transform;
        GameObject go = Utils.getInst(parent, Resources.Load("Prefabs/component/UpadateGameScript"));
        UpadateGameScript dialog = go.GetComponent<UpadateGameScript>();
        dialog.mUpadateGame = latest;
        dialog.Init();
    }

    private void UpdateNow()
    {
        Application.OpenURL(URLSelector.instance.MUpdateApkUrl);
    }

    void OnApplicationQuit()
    {
        // Set when Unity signals that the application is quitting, so other code can read the
        // static flag.
        IsQuit = true;
    }
}
