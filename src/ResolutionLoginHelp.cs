using UnityEngine;
using com.galralio.resolution;

/// <summary>
/// 分辨率的 help  类   
/// 缩放参与的 help 类
/// 
/// ResolutionLoginHelp 分辨率登录帮助类  , 修改在创建角色和登录界面的局面尺寸;
/// </summary>
public class ResolutionLoginHelp : MonoBehaviour
{

	/// <summary>
	/// 获取屏幕大小 , 缩放参与的 help 类
	/// </summary>
	void Awake ()
    {
        float size = ResolutionManager.Instance.GetSize( ResolutionAdapter.isFullScreen );  
        Vector2 t = ResolutionAdapter.RESOLUTION;
        // Multiplies the authored scale rather than replacing it. With size 0.9, a scale of 1
        // becomes 0.9.
        this.transform.localScale *= size;
	}
}
