/*
 * Scales a UITexture's local x and y by the screen size factor when they equal the design
 * resolution, with an extra 10% for three SdkType values; z is kept.
 */
using UnityEngine;
using com.galralio.resolution;

public class ResolutionTextureHelp : MonoBehaviour
{

    /// <summary>
    /// 代码里动态加载的 ui 文理  包括 选将界面的武将形象 
    /// </summary>
    void Awake()
    {
        float size = ResolutionManager.Instance.GetSize( ResolutionAdapter.isFullScreen );  //主场景或者登录场景设置的大小
        Vector2 t = ResolutionAdapter.RESOLUTION;
        UITexture texture;
        texture = GetComponent<UITexture>();
        if (texture == null)
        {
            Debug.LogError(this.gameObject.name);
            return;
        }
        Vector2 localScale = texture.transform.localScale;
        if (Mathf.Approximately(localScale.x, t.x) &&
            Mathf.Approximately(localScale.y, t.y))
        {
            localScale *= size;
            //部分SDK进入游戏后，UITexture起始比例有误，处理UITexture比例发生改变，删除此处代码，请咨询程序
            if (GameInfo.instance.SdkType == 1037 || GameInfo.instance.SdkType == 1004 || GameInfo.instance.SdkType == 1027)
            {
                // This is applied after the size factor: size 0.9 gives 1280 × 0.9 × 1.1 = 1267.2
                // wide.
                localScale *= 1.1f;
            }
            texture.transform.localScale = new Vector3(localScale.x, localScale.y, texture.transform.localScale.z);
        }
    }
}
