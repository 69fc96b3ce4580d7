/*
 * On Start, copies the scene id set on this object into the linked framework view.
 */
using UnityEngine;

public class FrameWorkSetter : MonoBehaviour
{
    public FrameWorkViewScript framework;
    public int sceneId;

    void Start()
    {
        framework.SceneId = sceneId;
    }
}
