/*
 * Static colour helper; for example, GetColor(255, 128, 0, 255) yields about (1, 0.502, 0, 1),
 * with no clamping.
 */
using UnityEngine;

public class MyTool
{
    /// <summary>
    /// 0-255的颜色分量转成Color。
    /// </summary>
    public static Color GetColor(float r, float g, float b, float a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
}
