/*
 * OnOpenPackage loads the bag scene and passes the package type to it as OnPackage, but only when
 * the scene loaded and package data exists.
 */
using UnityEngine;
using com.think.data.cache.package;

/// <summary>
/// 背包入口界面。
/// </summary>
public class NewPackageViewer : SceneViewer
{
    /// <summary>
    /// 打开背包，显示指定类型的物品。
    /// </summary>
    public void OnOpenPackage(int packageType)
    {
        NewPackageBagViewer viewer = SceneManager.loadScene<NewPackageBagViewer>(SceneID.NewPackageView);
        if (viewer != null && PackageManager.instance.piPack != null)
        {
            viewer.SendMessage("OnPackage", packageType, SendMessageOptions.DontRequireReceiver);
        }
    }
}
