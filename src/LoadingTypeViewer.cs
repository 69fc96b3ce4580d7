/*
 * Abstract base for the loading overlays that LoadingViewScript instantiates for each style.
 * Setting Item stores the LockSceneItem and calls the subclass Init with it, so subclasses are
 * configured through that setter. On Awake, when the resolution size factor is above 1, it
 * enlarges the first child UITexture whose local scale equals the reference resolution, or failing
 * that the first such UISprite.
 */
using UnityEngine;
using com.galralio.resolution;
using com.think.data.cache.lockscene;

public abstract class LoadingTypeViewer : MonoBehaviour
{
    /// <summary>
    /// Values stored in LockSceneItem.Style. LoadingViewScript also handles styles 8 and 10, which
    /// have no names here.
    /// </summary>
    public enum LoadingType : byte
    {
        Switch = 0,
        Lock = 1,
        Fight = 9
    }

    public LoadingViewScript ParentViewer
    {
        get;
        set;
    }

    public LockSceneItem Item
    {
        get
        {
            return item;
        }
        set
        {
            item = value;
            // Init runs on every assignment, even when the same item is set again.
            Init(item);
        }
    }

    public UILabel label;
    protected LockSceneItem item;

    protected abstract void Init(LockSceneItem item);

    public abstract void UnLockNet();

    public abstract void UnLockScene();

    void Awake()
    {
        float Size = ResolutionManager.Instance.GetSize(false);
        if (Size > 1)
        {
            bool isChanged = false;
            UITexture[] ts = gameObject.GetComponentsInChildren<UITexture>();
            if (ts != null)
            {
                for (int i = 0, length = ts.Length; i < length; i++)
                {
                    Vector2 ls = ts[i].transform.localScale;
                    // A widget counts only if its scale matches the reference resolution exactly.
                    // At most one widget is scaled, because both loops break on the first match.
                    if (Mathf.Approximately(ls.x, ResolutionAdapter.RESOLUTION.x) && Mathf.Approximately(ls.y, ResolutionAdapter.RESOLUTION.y))
                    {
                        // Size 1.5, for example, turns a scale equal to the reference resolution
                        // into 1.5 times it on x and y, and z is kept.
                        ls *= Size;
                        ts[i].transform.localScale = new Vector3(ls.x, ls.y, ts[i].transform.localScale.z);
                        isChanged = true;
                        break;
                    }
                }
            }
            
            // Sprites are tried only when no texture matched.
            if (!isChanged)
            {
                UISprite[] ss = gameObject.GetComponentsInChildren<UISprite>();
                if (ss != null)
                {
                    for (int i = 0, length = ss.Length; i < length; i++)
                    {
                        Vector2 ls = ss[i].transform.localScale;
                        if (Mathf.Approximately(ls.x, ResolutionAdapter.RESOLUTION.x) && Mathf.Approximately(ls.y, ResolutionAdapter.RESOLUTION.y))
                        {
                            ls *= Size;
                            ss[i].transform.localScale = new Vector3(ls.x, ls.y, ss[i].transform.localScale.z);
                            isChanged = true;
                            break;
                        }
                    }
                }
            }
        }
    }

    public virtual void loadNecessaryScene()
    {
        // SceneId 0 means there is nothing to load. Scene 50102 also loads scene 70002.
        if (Item.SceneId != 0)
        {
            SceneManager.Instance.loadScene(Item.SceneId);
            if (Item.SceneId == 50102)
            {
                SceneManager.Instance.loadScene(70002);
            }
        }
    }

    public virtual void removeOtherScene()
    {
        // 不做处理
    }

    public string Tip
    {
        set
        {
            label.text = value;
        }
    }
}
