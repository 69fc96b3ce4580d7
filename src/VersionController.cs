using com.think.manager.dialog;
using UnityEngine;

/// <summary>
/// 版本控制：读取随包的数据文件（Resources/json/名称），提示更新安装包。
/// </summary>
public class VersionController : MonoBehaviour
{
    /// <summary>
    /// 程序正在退出
    /// </summary>
    public static bool IsQuit;

    /// <summary>
    /// 读取数据文件的文本，没有该文件时返回 null
    /// </summary>
    public string loadText(string name)
    {
        TextAsset text = Resources.Load("json/" + name) as TextAsset;
        if (text == null)
        {
            return null;
        }
        return text.text;
    }

    /// <summary>
    /// 是否必须更新安装包（没有版本服务器，安装包总是最新的）
    /// </summary>
    public bool isMustUpdateApk()
    {
        return false;
    }

    public void openVersionDialog()
    {
        DialogManager.instance.OpenDialog("发现新版本，请更新游戏后再登录");
    }

    void OnApplicationQuit()
    {
        IsQuit = true;
    }
}
