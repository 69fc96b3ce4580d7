/*
 * Base class for sub-views of a SceneViewer. Setting SceneId stores it and then calls the
 * InitSceneId hook, which is empty by default.
 */
using UnityEngine;

public abstract class ComponentViewer : MonoBehaviour
{
    public bool IsKeep { get; set; }
    public SceneViewer ParentViewer { get; set; }

    protected int sceneId;
    public int SceneId
    {
        get { return sceneId; }
        set
        {
            sceneId = value;
            InitSceneId();
        }
    }

    protected virtual void InitSceneId()
    {
    }
}
