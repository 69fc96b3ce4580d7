/*
 * Shows one tip. Show activates the object, fills the label and sprite, and schedules EndTip after
 * showTime seconds; EndTip hides the object and sends the end message to the receiver given to
 * Show.
 */
using UnityEngine;

/// <summary>
/// 运营提示：显示一条提示，一段时间后隐藏，并通知接收者（SceneViewer.EndTipFunctionName）。
/// </summary>
public class TipScript : MonoBehaviour
{
    /// <summary>
    /// 一条提示。
    /// </summary>
    public class TipMessage
    {
        public string label;
        public string spriteName;
        public int index;
    }

    public UILabel label;
    public UISprite sprite;
    public float showTime = 3f;

    private GameObject receiver;

    public void Show(TipMessage message, GameObject receiver)
    {
        this.receiver = receiver;
        Utils.SetActive(gameObject, true);
        label.text = message.label;
        // An empty spriteName keeps the previous sprite name and hides the sprite object instead.
        if (!string.IsNullOrEmpty(message.spriteName))
        {
            sprite.spriteName = message.spriteName;
        }
        Utils.SetActive(sprite.gameObject, !string.IsNullOrEmpty(message.spriteName));
        // If a new tip arrives while one is showing, cancelling first restarts the timer, so the
        // new tip stays up for the full showTime (3 seconds by default) and is not cut short by
        // the earlier timer.
        CancelInvoke("EndTip");
        Invoke("EndTip", showTime);
    }

    private void EndTip()
    {
        Utils.SetActive(gameObject, false);
        if (receiver != null)
        {
            // DontRequireReceiver avoids an error when the receiver has no method with that name.
            receiver.SendMessage(SceneViewer.EndTipFunctionName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
