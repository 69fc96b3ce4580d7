/*
 * Host scene for the loading screen. Assigning LockSceneItem maps the item's Style to a prefab
 * config id, replaces the current child viewer with that prefab and hands it the item. Styles 8, 9
 * and 10 unlock the network right away. Awake sets ISceneManager.Instance.IsLoading and destroy
 * clears it; destroy also removes the loading entry and pops pending notices. UnLockNet,
 * UnLockScene and Tip forward to the current viewer, so LockSceneItem must be set before they are
 * called.
 */
using UnityEngine;
using com.think;
using com.think.data.prefab;
using com.think.data.cache.lockscene;
using com.think.manager;
using com.think.manager.dialog;

public class LoadingViewScript : SceneViewer 
{
    private LoadingTypeViewer viewer;
    private LockSceneItem lsi;
    /// <summary>
    /// 0xFF means no viewer has been built yet. A repeat assignment with the same style keeps the
    /// existing viewer and only updates lsi.
    /// </summary>
    private byte style = 0xFF;

    public LockSceneItem LockSceneItem
    {
        get
        {
            return lsi;
        }
        set
        {
            lsi = value;
            byte ls = lsi.Style;
            if (style != 0xFF && style == ls)
            {
                // 如果不是第一次创建且加载的场景风格没有变化，则不创建新的viewer
                return;
            }
            style = ls;
            // 8101 is the default, used for Lock and for any style not listed below.
            int pci = 8101;
            switch (lsi.Style)
            {
                case (byte)LoadingTypeViewer.LoadingType.Switch:
                    pci = 8102;
                    break;
                case (byte)LoadingTypeViewer.LoadingType.Lock:
                    break;
                case (byte)LoadingTypeViewer.LoadingType.Fight:
                    pci = 8103;
                    break;
                case (byte)10:
                    pci = 8104;
                    break;
                case (byte)8:
                    pci = 8105;
                    break;
            }
            PrefabComponentManager.ComponentConfigItem comp = PrefabComponentManager.instance.GetPrefabComponentConfig(pci);
            if (viewer != null)
            {
                // Destroy is deferred, so the old and new viewers both exist until the end of this
                // frame.
                Destroy(viewer.gameObject);
            }
            GameObject prefab = Utils.getInst(this.gameObject, Resources.Load(comp.Path));
            viewer = prefab.GetComponent<LoadingTypeViewer>();
            viewer.ParentViewer = this;
            // Setting Item triggers the viewer's Init, which is why ParentViewer is assigned
            // first.
            viewer.Item = lsi;
            switch (lsi.Style)
            {
                case (byte)10:
                    viewer.UnLockNet();
                    break;
                case (byte)LoadingTypeViewer.LoadingType.Fight:
                    viewer.UnLockNet();
                    break;
                case (byte)8:
                    viewer.UnLockNet();
                    break;
            }
        }
    }

    protected override void _OnAwake()
    {
        base._OnAwake();
        ISceneManager.Instance.IsLoading = true;
    }

    protected override void _OnStart()
    {
        base._OnStart();
    }

    protected override void _OnDestroy()
    {
        // RemoveLoading runs before the base teardown, and IsLoading is cleared after it.
        SceneManager.RemoveLoading();
        base._OnDestroy();
        ISceneManager.Instance.IsLoading = false;
		DialogManager.instance.popNotice();
    }

    public override void _OnReset()
    {
        // 不做处理
    }

    public void UnLockNet()
    {
        viewer.UnLockNet();
    }

    public void UnLockScene()
    {
        viewer.UnLockScene();
    }

    public string Tip
    {
        set
        {
            viewer.Tip = value;
        }
    }
}
