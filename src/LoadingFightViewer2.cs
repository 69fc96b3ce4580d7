using com.think.data.cache.lockscene;

/// <summary>
/// 进入战斗的加载画面（双方武将见 loadingFightPlayerItem）。
/// </summary>
public class LoadingFightViewer2 : LoadingTypeViewer
{
    protected override void Init(LockSceneItem item)
    {
    }

    public override void UnLockNet()
    {
        loadNecessaryScene();
    }

    public override void UnLockScene()
    {
        ParentViewer.OnBack();
    }
}
