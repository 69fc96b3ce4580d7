/*
 * Registers on Start with the nearest parent SceneViewer. A message assigned later marks the
 * position busy and hands the message to its TipScript with this object as the receiver. OnEndTip
 * frees the position again and tells the viewer.
 */
using UnityEngine;

/// <summary>
/// 界面上显示运营提示的位置：开始时登记到所在界面，空闲时显示界面交来的提示。
/// </summary>
public class TipItemPosition : MonoBehaviour
{
    public int index;
    public TipScript tip;

    private bool isFree = true;
    private SceneViewer viewer;

    public bool IsFree
    {
        get { return isFree; }
    }

    public TipScript.TipMessage Message
    {
        set
        {
            // The position is marked busy before the tip shows, so IsFree stays false for the
            // whole time the tip is displayed.
            isFree = false;
            tip.Show(value, gameObject);
        }
    }

    void Start()
    {
        viewer = NGUITools.FindInParents<SceneViewer>(gameObject);
        if (viewer != null)
        {
            viewer.registTipItem(this);
        }
    }

    private void OnEndTip()
    {
        isFree = true;
        if (viewer != null)
        {
            viewer.EndTip();
        }
    }
}
