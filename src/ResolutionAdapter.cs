/*
 * Sets the orthographic size of the cameras in this object's hierarchy to the value
 * ResolutionManager gives for the current screen. It also stores the full-screen flag in a static
 * field, which the other resolution helpers read when they work out their own scale.
 */
using UnityEngine;
using com.galralio.resolution;

/// <summary>
/// 分辨率显示改变器 , 挂在camera上 , 修改ortho 的大小;
/// </summary>
public class ResolutionAdapter : MonoBehaviour
{
    /// <summary>
    /// The design resolution: the helpers scale a UI element only when its width and height equal
    /// these values.
    /// </summary>
    public static readonly Vector2 RESOLUTION = new Vector2(1280, 800);

    /// <summary>
    /// 是否全面屏
    /// </summary>
    public static bool isFullScreen = true;

    /// <summary>
    /// 当逻辑main被加载的时候被调用 , 注意 , 外部逻辑调用初始化本功能的时候   , 外部必须要套一个camera 
    /// 这样这个脚本的getcomponet才能得到camera对象;注意注意
    /// </summary>
    private void Awake()
    {
        Camera camera = null;
        SceneViewer sceneViewer = GetComponent<SceneViewer>();
        if ( sceneViewer == null)
        {
            //最多向上找5个父节点
            sceneViewer = Utils.findParent<SceneViewer>(this.transform, 5);
        }
        if ( sceneViewer != null)
        {
            // The field is static, so the last adapter to run decides the flag that every later
            // GetSize(isFullScreen) caller uses.
            isFullScreen = sceneViewer.IsFullScreen;
            camera = sceneViewer.CurrentCamera;
        }
        else 
        {
            camera = GetComponent<Camera>();
        }
        float size = ResolutionManager.Instance.GetSize(isFullScreen);
        Camera[] cameraArray = GetComponentsInChildren<Camera>();
        if (cameraArray != null)
        {
            for (int i = 0, iMax = cameraArray.Length; i < iMax; ++i)
            {
                CameraExcept cameraExcept = cameraArray[i].GetComponent<CameraExcept>();
                // GetComponentsInChildren also returns a camera on this object itself; a camera
                // carrying CameraExcept keeps its own size.
                if (cameraExcept == null)
                    cameraArray[i].orthographicSize = size;
            }
        }
    }
}
