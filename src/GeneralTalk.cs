/*
 * Sets a bubble's text and destroys the bubble three seconds later, or at once when the text is
 * null or empty.
 */
using UnityEngine;

/// <summary>
/// 武将头顶的说话气泡，显示几秒后消失。
/// </summary>
public class GeneralTalk : MonoBehaviour
{
    public UILabel labelTalk;

    public string TalkInfo
    {
        set
        {
            if (string.IsNullOrEmpty(value))
            {
                Destroy(gameObject);
                return;
            }
            labelTalk.text = value;
            Destroy(gameObject, 3f);
        }
    }
}
