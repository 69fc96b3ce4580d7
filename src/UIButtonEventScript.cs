/*
 * Click relay for a button. Awake adds a collider if none exists. OnClick sends functionName with
 * keyEvent to the receiver, or, when no receiver is set, to the nearest object up the hierarchy
 * that has a method with that name. setState and setEnable switch the collider to allow or block
 * clicks.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// 按钮事件：点击时把 keyEvent 发给 receiver 的 functionName 方法（方法可带一个 int 参数）。
/// 没有指定 receiver 时，发给最近的有 functionName 方法的上级物体。
/// </summary>
public class UIButtonEventScript : MonoBehaviour
{
    /// <summary>
    /// 接收点击的物体，由代码设置；为空时发给按钮所在的界面。
    /// </summary>
    [System.NonSerialized]
    public GameObject receiver;
    public string functionName = "OnFunction";
    public int keyEvent;
    public UILabel labelButtonName;
    public UISprite spriteBackground;

    void Awake()
    {
        if (collider == null)
        {
            // NGUI delivers OnClick only to objects with a collider, so without this the button
            // would never receive clicks.
            NGUITools.AddWidgetCollider(gameObject);
        }
    }

    void OnClick()
    {
        // The click is ignored when the script is disabled, the collider is off, or no method name
        // is set.
        if (!enabled || (collider != null && !collider.enabled) || string.IsNullOrEmpty(functionName))
        {
            return;
        }
        GameObject target = receiver;
        if (target == null)
        {
            target = FindReceiver();
        }
        if (target != null)
        {
            target.SendMessage(functionName, keyEvent, SendMessageOptions.DontRequireReceiver);
        }
    }

    private GameObject FindReceiver()
    {
        // Walks from this object up to the root. The first object with any component other than
        // this one that has a public or non-public instance method named functionName is chosen,
        // whatever that method's parameters; a panel two levels up therefore wins over a matching
        // method on its own parent.
        for (Transform t = transform; t != null; t = t.parent)
        {
            foreach (MonoBehaviour behaviour in t.GetComponents<MonoBehaviour>())
            {
                if (behaviour == this)
                {
                    continue;
                }
                foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (method.Name == functionName)
                    {
                        return t.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 可点与否：不可点时按钮变灰。
    /// </summary>
    public void setState(bool state)
    {
        if (collider != null)
        {
            collider.enabled = state;
        }
        if (spriteBackground != null)
        {
            // setState only disables the collider and tints the background grey, while setEnable
            // also turns the script off, which makes OnClick return early.
            spriteBackground.color = state ? Color.white : Color.gray;
        }
    }

    /// <summary>
    /// 启用或禁用按钮事件。
    /// </summary>
    public void setEnable(bool enable)
    {
        enabled = enable;
        if (collider != null)
        {
            collider.enabled = enable;
        }
    }
}
