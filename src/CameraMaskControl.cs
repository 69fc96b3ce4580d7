/*
 * SetFocus gives each UI camera a mask of only its own layer when that layer is focused or exempt,
 * and zero otherwise. A null focus, which ResetFocus passes, enables every camera.
 */
using UnityEngine;

/// <summary>
/// Lets only the focused screen's camera take touches; the except layers always take theirs.
/// </summary>
public class CameraMaskControl
{
    private static readonly string[] EXCEPT_LAYER_NAMES = { "Guide", "Loading", "FPS" };

    public static bool isInExpLayer(int layer)
    {
        foreach (string name in EXCEPT_LAYER_NAMES)
        {
            if (LayerMask.NameToLayer(name) == layer)
            {
                return true;
            }
        }
        return false;
    }

    public static void SetFocus(GameObject focus)
    {
        foreach (UICamera camera in UICamera.CameraList)
        {
            int layer = camera.gameObject.layer;
            if (focus == null || focus.layer == layer || isInExpLayer(layer))
            {
                // For example, a camera on layer 8 gets mask 1<<8 = 256, so it only takes events
                // for objects on its own layer.
                camera.eventReceiverMask = 1 << layer;
            }
            else
            {
                camera.eventReceiverMask = 0;
            }
        }
    }

    public static void ResetFocus()
    {
        SetFocus(null);
    }
}
