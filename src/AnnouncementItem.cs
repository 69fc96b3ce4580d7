/*
 * Makes one expandable announcement entry. The arrow callback plays the tweens on tweenRoot, and
 * when the first tween finishes, the parent view re-lays out its table.
 */
using UnityEngine;

public class AnnouncementItem : MonoBehaviour
{
    public UILabel labelTitle;
    public UILabel labelContent;
    public UISprite spriteArrow;
    public GameObject tweenRoot;

    bool isOpen = false;

    /// <summary>
    /// Filled lazily from tweenRoot on the first arrow click.
    /// </summary>
    UIButtonTween[] tweens;
    /// <summary>
    /// 父Viewer
    /// </summary>
    /// <value>The parent view.</value>
    public AnnouncementViewer2 parentView { get; set; }

    public AnnouncementDataItem Data
    {
        set
        {
            AnnouncementDataItem item = value;
            labelTitle.text = item.title;
            labelContent.text = item.message;
        }
    }

    void EndScale()
    {
        parentView.resetTable();
    }

    /// <summary>
    /// 箭头点击回调函数
    /// </summary>
    /// <param name="forward">If set to <c>true</c> forward.</param>
    public void OnInfomation(bool forward)
    {
        if (tweens == null && tweenRoot != null)
        {
            tweens = tweenRoot.GetComponents<UIButtonTween>();
        }

        if (tweens != null)
        {
            // Only the first tween reports completion, so the table is re-laid out once per expand
            // or collapse, not once per tween.
            tweens[0].eventReceiver = this.gameObject;
            tweens[0].callWhenFinished = "EndInfomation";

            foreach (UIButtonTween tween in tweens)
            {
                tween.playDirection = AnimationOrTween.Direction.Forward;
                tween.Play(forward);
            }
        }
    }

    /// <summary>
    /// 放大缩小Tween结束回调量函数
    /// </summary>
    void EndInfomation()
    {
        // Restores Toggle direction and removes the one-shot callback, so later clicks not routed
        // through OnInfomation do not trigger a relayout.
        foreach (UIButtonTween tween in tweens)
        {
            tween.playDirection = AnimationOrTween.Direction.Toggle;
        }

        tweens[0].eventReceiver = null;
        tweens[0].callWhenFinished = string.Empty;

        parentView.resetTable();
    }
}
