/*
 * The old bag view; UpdateUnLock copies PackageManager's maximum unlocked slot count into a label.
 */
using com.think.data.cache.package;

/// <summary>
/// 背包界面（旧）。
/// </summary>
public class PackageViewScript : SceneViewer
{
    public UILabel labelUnLock;

    /// <summary>
    /// 背包开格后刷新已开的格数。
    /// </summary>
    public void UpdateUnLock()
    {
        labelUnLock.text = PackageManager.PlayerBagUnLoackMaxNum.ToString();
    }
}
