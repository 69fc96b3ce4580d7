/*
 * Caches one WWW request per bundle name. Get starts loading a file under Application.dataPath the
 * first time a name is requested and returns the same request afterwards. Remove drops the request
 * from the cache and disposes it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地资源包（战斗背景等）的加载缓存。
/// </summary>
public class WWWManager
{
    public static readonly WWWManager instance = new WWWManager();

    private Dictionary<string, WWW> cache = new Dictionary<string, WWW>();

    private WWWManager()
    {
    }

    /// <summary>
    /// 是否使用本地下载的资源包；没有下载资源包时为false，使用包内资源。
    /// </summary>
    public bool Used { get; set; }

    public WWW Get(string bundleName)
    {
        WWW w;
        if (!cache.TryGetValue(bundleName, out w))
        {
            // The request starts here and may still be loading when it is returned, so callers
            // must wait for it to finish.
            w = new WWW("file://" + Application.dataPath + "/" + bundleName);
            cache.Add(bundleName, w);
        }
        return w;
    }

    public void Remove(string bundleName)
    {
        WWW w;
        if (cache.TryGetValue(bundleName, out w))
        {
            // The entry is removed before Dispose, so a later Get for the same name starts a new
            // request.
            cache.Remove(bundleName);
            w.Dispose();
        }
    }
}
