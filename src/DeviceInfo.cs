/*
 * GetDeviceInfo copies Screen.width and Screen.height into static fields and logs them, for
 * example "device 1280x720".
 */
using UnityEngine;

/// <summary>
/// 设备信息：登录前读取一次屏幕尺寸等，供统计使用。
/// </summary>
public class DeviceInfo
{
    public static int ScreenWidth;

    public static int ScreenHeight;

    public static void GetDeviceInfo()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
        Debug.Log("device " + ScreenWidth + "x" + ScreenHeight);
    }
}
