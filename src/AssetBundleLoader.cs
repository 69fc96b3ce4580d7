/*
 * A singleton asset loader. loadAsset reads from Resources and returns null when the path is
 * missing.
 */
using UnityEngine;

/// <summary>
/// 资源加载。
/// </summary>
public class AssetBundleLoader
{
    private AssetBundleLoader() { }

    public static readonly AssetBundleLoader Instance = new AssetBundleLoader();

    public Object loadAsset(string name)
    {
        return Resources.Load(name);
    }
}
