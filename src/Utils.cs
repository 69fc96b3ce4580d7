/*
 * Static helpers used across the screens, covering object activation, prefab instantiation,
 * string, number and time formatting, and resource loading. They keep no state besides one shared
 * random generator.
 */
using System;
using com.think.io;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 常用工具。
/// </summary>
public class Utils
{
    /// <summary>
    /// One shared generator, so calls made close together do not get generators built from the same
    /// time-based default seed.
    /// </summary>
    private static readonly System.Random random = new System.Random();

    /// <summary>
    /// 连接游戏服务器。
    /// </summary>
    public static void ConnectToServer(string host, int port)
    {
        SocketClient.instance.Connect(host, port);
    }

    /// <summary>
    /// 显示或隐藏物体。
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        // A null object is ignored, so callers may pass unassigned inspector fields.
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    public static bool IsActive(GameObject go)
    {
        return go != null && go.activeSelf;
    }

    /// <summary>
    /// inHierarchy为true时连同父物体一起判断。
    /// </summary>
    public static bool IsActive(GameObject go, bool inHierarchy)
    {
        if (go == null)
        {
            return false;
        }
        return inHierarchy ? go.activeInHierarchy : go.activeSelf;
    }

    /// <summary>
    /// 在parent下生成prefab的实例。
    /// </summary>
    public static GameObject getInst(GameObject parent, Object prefab)
    {
        // The as cast yields null when the prefab is not a GameObject, and that null is returned
        // without any parenting.
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            // After parenting, local position, rotation and scale are reset so the instance sits
            // at the parent's origin at its own scale. It also takes the parent's layer so the
            // same camera draws it; only the root's layer is changed.
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// 实例化到parent下，放在at的位置。
    /// </summary>
    public static GameObject getInst(GameObject parent, Object prefab, Transform at)
    {
        GameObject go = getInst(parent, prefab);
        if (go != null && at != null)
        {
            // The world position is copied after parenting, so the instance appears exactly where
            // at is, regardless of the parent's offset.
            go.transform.position = at.position;
        }
        return go;
    }

    /// <summary>
    /// 实例化到parent下的localPosition处。
    /// </summary>
    public static GameObject getInst(GameObject parent, Object prefab, Vector3 localPosition)
    {
        GameObject go = getInst(parent, prefab);
        if (go != null)
        {
            go.transform.localPosition = localPosition;
        }
        return go;
    }

    /// <summary>
    /// 从t开始最多向上找depth层，返回第一个T组件。
    /// </summary>
    public static T findParent<T>(Transform t, int depth) where T : Component
    {
        // Using i <= depth checks depth + 1 objects: depth 0 checks only t, and depth 2 checks t,
        // its parent and its grandparent.
        for (int i = 0; t != null && i <= depth; i++)
        {
            T c = t.GetComponent<T>();
            if (c != null)
            {
                return c;
            }
            t = t.parent;
        }
        return null;
    }

    public static int SortByNameTrans(Component a, Component b)
    {
        // A culture-sensitive comparison of object names, suitable as a sort comparison.
        return string.Compare(a.name, b.name);
    }

    /// <summary>
    /// min到max（含）之间的随机整数。
    /// </summary>
    public static int GetRand(int min, int max)
    {
        // Random.Next excludes its upper bound, so max + 1 makes max reachable: GetRand(100, 999)
        // returns values from 100 to 999.
        return random.Next(min, max + 1);
    }

    public static string replace(string src, string key, string value)
    {
        return src.Replace(key, value);
    }

    public static string replace(string src, string[] keys, string[] values)
    {
        // Keys and values are paired by index, stopping at the shorter array. Replacements run in
        // order, so a later key can match text that an earlier value inserted.
        for (int i = 0; i < keys.Length && i < values.Length; i++)
        {
            src = src.Replace(keys[i], values[i]);
        }
        return src;
    }

    /// <summary>
    /// 当前时间（毫秒）。
    /// </summary>
    public static long getCurrentTime()
    {
        // Ticks are 100 ns units counted from the start of DateTime's range in local time, so this
        // is local milliseconds since that point, not Unix time.
        return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
    }

    public static string getCurrentTimeHHMMSS()
    {
        return DateTime.Now.ToString("HH:mm:ss");
    }

    /// <summary>
    /// 秒数转成 时:分:秒。
    /// </summary>
    public static string GetDurationTimeString(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        // Negative input shows 00:00:00. For example, 3725 s gives 01:02:05; hours are not capped,
        // so 360000 s shows 100:00:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    /// <summary>
    /// 秒数转成 分:秒。
    /// </summary>
    public static string GetDurationTimeString6(long seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        // For example, 125 s gives 02:05; minutes are not capped at 59, so 3725 s shows 62:05.
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// 大数字简写（万）。
    /// </summary>
    public static string dataConversion(long value)
    {
        // Values from 100000 up are shown in units of ten thousand with the suffix, truncated:
        // 123456 gives 12 plus the suffix, while 99999 stays as plain digits. Negative values are
        // never shortened.
        if (value >= 100000)
        {
            return (value / 10000) + "万";
        }
        return Convert.ToString(value);
    }

    /// <summary>
    /// 数字补零到length位。
    /// </summary>
    public static string dataConversion(int value, int length)
    {
        // PadLeft never truncates: 7 with length 3 gives 007, and 1234 with length 3 stays 1234.
        return Convert.ToString(value).PadLeft(length, '0');
    }

    /// <summary>
    /// 四个字节拼成一个整数。
    /// </summary>
    public static int GetIntData(byte b0, byte b1, byte b2, byte b3)
    {
        // Big-endian, with b0 as the most significant byte: 0,0,1,2 gives 258, and a b0 of 0x80 or
        // above gives a negative int.
        return (b0 << 24) | (b1 << 16) | (b2 << 8) | b3;
    }

    /// <summary>
    /// 充值订单号。
    /// </summary>
    public static string createTradeNo()
    {
        // Built from the user id, then local time to the millisecond, then a three-digit random
        // number, so two numbers made in the same millisecond differ only in that random part.
        return GameCache.playerUserid + DateTime.Now.ToString("yyyyMMddHHmmssfff") + GetRand(100, 999);
    }

    public static Texture LoadTextureAsResource(string path)
    {
        return Resources.Load(path) as Texture;
    }

    public static Material GetMaterial(string path)
    {
        // Each call creates a new Material. The shader is found by name, and the texture is loaded
        // from Resources; it is null when no texture exists at the path.
        Material m = new Material(Shader.Find("Unlit/Transparent Colored"));
        m.mainTexture = LoadTextureAsResource(path);
        return m;
    }

    /// <summary>
    /// 武将头像。
    /// </summary>
    public static void ChangeGeneralSpriteIcon(UISprite sprite, string iconName)
    {
        if (sprite != null)
        {
            sprite.spriteName = iconName;
        }
    }

    /// <summary>
    /// 武将小头像。
    /// </summary>
    public static void ChangeGeneralSpriteIcon3(UISprite sprite, string iconName)
    {
        ChangeGeneralSpriteIcon(sprite, iconName);
    }

    /// <summary>
    /// 不再使用的武将头像：头像在图集里，没有单独加载的资源要释放。
    /// </summary>
    public static void DelGeneralSpriteIcon(string iconName)
    {
    }
}
