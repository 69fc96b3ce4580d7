/*
 * Colour helpers. GetColor turns 0–255 channel values into an opaque Unity Color. The quality and
 * server-state lookups map codes onto fixed colours, falling back to white and gray.
 */
using UnityEngine;

/// <summary>
/// 游戏里常用的颜色。
/// </summary>
public class Color_
{
    /// <summary>
    /// 品质颜色：1白 2绿 3蓝 4紫 5橙 6红。
    /// </summary>
    public static Color GetTraitColor(int trait)
    {
        switch (trait)
        {
            case 2:
                return GetColor(49, 255, 49);
            case 3:
                return GetColor(0, 174, 255);
            case 4:
                return GetColor(214, 0, 255);
            case 5:
                return GetColor(255, 150, 0);
            case 6:
                return GetColor(255, 49, 49);
            default:
                // Any quality outside 2–6, including 1, is drawn white.
                return Color.white;
        }
    }

    public static Color GetColor(int r, int g, int b)
    {
        // Each channel is divided by 255f. For example, 49 becomes about 0.19 and 255 becomes 1.
        return new Color(r / 255f, g / 255f, b / 255f, 1f);
    }

    /// <summary>
    /// 服务器状态颜色：1流畅 2繁忙 3爆满，其他维护。
    /// </summary>
    public static Color GetServerState(int state)
    {
        switch (state)
        {
            case 1:
                return GetColor(49, 255, 49);
            case 2:
                return Color.yellow;
            case 3:
                return GetColor(255, 49, 49);
            default:
                return Color.gray;
        }
    }
}
