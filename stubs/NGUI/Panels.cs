// Stand-in for the NGUI plug-in: grid and table layout, draggable panels, the spring and the drag-and-drop example.
using System;
using System.Collections.Generic;
using UnityEngine;

// what UIGrid and UITable share: they lay out their children once started and whenever repositionNow is set
public abstract class UILayout : MonoBehaviour
{
    public bool repositionNow;
    public bool sorted;
    public bool hideInactive = true;

    bool mStarted;

    void Start()
    {
        mStarted = true;
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    public void Reposition()
    {
        if (!mStarted)
        {
            repositionNow = true;
            return;
        }
        List<Transform> list = NGUITools.Children(transform, sorted, hideInactive);
        Layout(list);
    }

    protected abstract void Layout(List<Transform> list);
}

public class UIGrid : UILayout
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    protected override void Layout(List<Transform> list)
    {
        int x = 0;
        int y = 0;
        foreach (Transform t in list)
        {
            float depth = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * x, cellHeight * -y, depth)
                : new Vector3(cellWidth * y, cellHeight * -x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

public class UITable : UILayout
{
    public int columns;
    public Vector2 padding = Vector2.zero;

    // Rows go down, each as high as its tallest child; a child is as big as its widgets' scaled sizes.
    protected override void Layout(List<Transform> list)
    {
        float x = 0f;
        float y = 0f;
        float rowHeight = 0f;
        int column = 0;
        foreach (Transform t in list)
        {
            Vector2 size = SizeOf(t);
            t.localPosition = new Vector3(x + padding.x, y - padding.y, t.localPosition.z);
            // Each cell starts right after the previous child's own width plus twice padding.x, so
            // columns line up only when children share widths. NGUI's UITable instead sizes each
            // column by its widest child. With padding 0, widths 50 and 80 in row one and 80 and
            // 50 in row two put the second cells at x 50 and x 80.
            x += size.x + padding.x * 2f;
            rowHeight = Mathf.Max(rowHeight, size.y + padding.y * 2f);
            if (++column >= columns && columns > 0)
            {
                column = 0;
                x = 0f;
                y -= rowHeight;
                rowHeight = 0f;
            }
        }
    }

    static Vector2 SizeOf(Transform t)
    {
        Vector2 size = Vector2.zero;
        foreach (UIWidget widget in t.GetComponentsInChildren<UIWidget>())
        {
            Vector2 s = widget.relativeSize;
            Vector3 scale = widget.transform.localScale;
            size.x = Mathf.Max(size.x, Mathf.Abs(s.x * scale.x));
            size.y = Mathf.Max(size.y, Mathf.Abs(s.y * scale.y));
        }
        return size;
    }
}

/// <summary>
/// NGUI's UIDraggablePanel drags and scrolls its contents within bounds; this stub does neither and
/// only keeps, from Awake, the position and clip centre that ResetPosition puts back.
/// </summary>
public class UIDraggablePanel : MonoBehaviour
{
    public Bounds bounds;

    Vector3 mStartPosition;
    Vector4 mStartClip;

    void Awake()
    {
        mStartPosition = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            mStartClip = panel.clipRange;
        }
    }

    public void ResetPosition()
    {
        transform.localPosition = mStartPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 clip = panel.clipRange;
            clip.x = mStartClip.x;
            clip.y = mStartClip.y;
            panel.clipRange = clip;
        }
    }
}

/// <summary>
/// This stub only finds its panel, while NGUI's UIDragPanelContents also passes the object's press,
/// drag and scroll events on to that panel.
/// </summary>
public class UIDragPanelContents : MonoBehaviour
{
    // NonSerialized: prefab stand-ins leave it empty, as a new NGUI component does.
    [NonSerialized]
    public UIDraggablePanel draggablePanel;

    void Start()
    {
        if (draggablePanel == null)
        {
            draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        }
    }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    // Moves the panel towards the target; the clipping moves the other way so the view follows.
    void Update()
    {
        Vector3 before = transform.localPosition;
        float t = 1f - (float)Math.Exp(-strength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, target, t);
        if ((target - after).magnitude < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            Vector4 clip = panel.clipRange;
            clip.x -= after.x - before.x;
            clip.y -= after.y - before.y;
            panel.clipRange = clip;
        }
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

public class DragDropRoot : MonoBehaviour
{
    public static Transform root;

    void Awake()
    {
        root = transform;
    }
}

public class DragDropContainer : MonoBehaviour
{
}

public class DragDropItem : MonoBehaviour
{
    protected Transform mTrans;
    protected bool mIsDragging;
    protected Transform mParent;

    protected void Awake()
    {
        mTrans = transform;
    }

    protected void OnDrag(Vector2 delta)
    {
        if (enabled)
        {
            Drag(delta);
        }
    }

    protected void OnPress(bool isPressed)
    {
        if (!enabled)
        {
            return;
        }
        mIsDragging = false;
        if (isPressed)
        {
            Press();
        }
        else
        {
            Drop();
        }
    }

    // The first drag lifts the item onto the drag root; later ones move it.
    public virtual void Drag(Vector2 delta)
    {
        if (!mIsDragging)
        {
            mIsDragging = true;
            mParent = mTrans.parent;
            mTrans.parent = DragDropRoot.root;
            Vector3 pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }
        else
        {
            mTrans.localPosition += (Vector3)delta;
        }
    }

    public virtual void Press()
    {
    }

    // Lands on the container under the touch, or goes back where it came from.
    public virtual void Drop()
    {
        Collider col = UICamera.lastHit.collider;
        DragDropContainer container = col != null ? col.gameObject.GetComponent<DragDropContainer>() : null;
        if (container != null)
        {
            mTrans.parent = container.transform;
            Vector3 pos = mTrans.localPosition;
            pos.z = 0f;
            mTrans.localPosition = pos;
        }
        else if (mParent != null)
        {
            mTrans.parent = mParent;
        }
        NGUITools.MarkParentAsChanged(gameObject);
    }
}
