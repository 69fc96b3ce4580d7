/*
 * Scales the height of the clip region of the UIPanel on this object by the screen size factor,
 * but only when the clip region is exactly the 1280x800 design size.
 */
using UnityEngine;
using com.galralio.resolution;

/// <summary>
/// 设置mask面板的大小
/// </summary>
public class ResolutionPanelHelp : MonoBehaviour {

    /// <summary>
    /// 获取mask大小
    /// </summary>
	void Awake ()
    {
        float size = ResolutionManager.Instance.GetSize( ResolutionAdapter.isFullScreen );  //主场景或者登录场景设置的大小
        Vector2 t = ResolutionAdapter.RESOLUTION;
        UIPanel mask;
        mask = this.GetComponent<UIPanel>();

        if (mask == null)
        {
            Debug.LogError(this.gameObject.name);
            return;
        }

        if (Mathf.Approximately(mask.clipRange.z, t.x) &&
            Mathf.Approximately(mask.clipRange.w, t.y))
        {
            Vector4 t1 = mask.clipRange;
            // Only the height changes: with size 0.9, w goes from 800 to 720 while z stays 1280.
            t1.w *= size;
            mask.clipRange = t1;
        }
    }
}
