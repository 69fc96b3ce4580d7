/*
 * A floating HP number that, showTime seconds after startHpAnim, calls back the receiver and
 * destroys itself.
 */
using System;
using UnityEngine;

/// <summary>
/// 血量变化的飘字：显示一段时间后通知接收者并销毁。
/// </summary>
public class Pve3Hp : MonoBehaviour
{
    public UILabel labelHp;
    public float showTime = 1f;

    private GameObject receiver;
    private string callback;

    public void startHpAnim(int hp, bool isRed, GameObject receiver, string callback)
    {
        this.receiver = receiver;
        this.callback = callback;
        // Positive values get a plus sign: 30 shows +30, -30 shows -30, and 0 shows 0.
        labelHp.text = hp > 0 ? "+" + hp : Convert.ToString(hp);
        // Negative values are always red; zero or positive values are green unless isRed is set.
        labelHp.color = isRed || hp < 0 ? Color.red : Color.green;
        Invoke("EndHpAnim", showTime);
    }

    private void EndHpAnim()
    {
        if (receiver != null && !string.IsNullOrEmpty(callback))
        {
            receiver.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
    }
}
