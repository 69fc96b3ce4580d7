/*
 * Base for highlight effects. Calling close waits duration seconds, tells the receiver, and then
 * destroys the highlight.
 */
using UnityEngine;

public abstract class AbstractHightLight : MonoBehaviour
{
    public int Id { get; set; }

    private GameObject receiver;

    public abstract void create(Transform target, byte boundsType);

    public void close(float duration, int id, GameObject receiver)
    {
        Id = id;
        this.receiver = receiver;
        Invoke("OnCloseTime", duration);
    }

    private void OnCloseTime()
    {
        // A receiver that was destroyed in the meantime compares equal to null, so the highlight
        // is still destroyed, just without the notice.
        if (receiver != null)
        {
            receiver.SendMessage("closeHightLight", this, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
    }
}
