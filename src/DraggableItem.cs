/*
 * The first OnDrag saves the parent and local position, and each drag then moves the item by the
 * delta. Releasing calls Drop, which by default snaps the item back through Back.
 */
using UnityEngine;

/// <summary>
/// 可拖动的格子：拖动时跟随，松开时Drop，Back回到原处。
/// </summary>
public class DraggableItem : MonoBehaviour
{
    private Transform mParent;
    private Vector3 mPosition;
    private bool mIsDragging;
    // 只显示不拖动
    public bool SkipDragSelf;

    protected virtual void beginDrag()
    {
        mParent = transform.parent;
        mPosition = transform.localPosition;
        mIsDragging = true;
    }

    protected virtual void Drop()
    {
        Back();
    }

    /// <summary>
    /// 回到拖动前的位置。
    /// </summary>
    public void Back()
    {
        mIsDragging = false;
        // If Back is called before any drag, there is no saved parent, so the item stays where it
        // is.
        if (mParent != null)
        {
            transform.parent = mParent;
            transform.localPosition = mPosition;
        }
    }

    void OnDrag(Vector2 delta)
    {
        // When SkipDragSelf is set nothing is saved, so a later release does not call Drop.
        if (SkipDragSelf)
        {
            return;
        }
        if (!mIsDragging)
        {
            beginDrag();
        }
        transform.localPosition += (Vector3)delta;
    }

    void OnPress(bool isPressed)
    {
        if (!isPressed && mIsDragging)
        {
            mIsDragging = false;
            Drop();
        }
    }
}
