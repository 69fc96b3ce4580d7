/*
 * Defines constant string keys that name window-closing events.
 */
using UnityEngine;

public class EventFunType
{
    public const string PackageCloseOtherWnd = "PackageViewScriptCloseOtherWnd";
    public const string IntensifyCloseOtherWnd = "IntensifyViewScriptCloseOtherWnd";
    //专属副本通知关闭其他窗体
    public const string ExclusiveLevelCloseOtherWnd = "ExclusiveLevelCloseOtherWnd";
}
