/*
 * Login panels swap with each other under one shared parent. LoadNextView instantiates a prefab
 * there and passes the parent on, and Back hides and destroys the current panel.
 */
using UnityEngine;
using com.think.data.prefab;

/// <summary>
/// 登录界面里的一块登录面板（快速开始、登录、注册……）；面板之间互相切换。
/// </summary>
public class LoginManagerScript : MonoBehaviour
{
    public GameObject LoginParent { get; set; }

    /// <summary>
    /// 在同一父节点下打开另一块登录面板。
    /// </summary>
    protected void LoadNextView(int pciId)
    {
        GameObject go = Utils.getInst(LoginParent, PrefabComponentManager.instance.GetPrefabComponent(pciId));
        LoginManagerScript lms = go.GetComponent<LoginManagerScript>();
        if (lms != null)
        {
            // This lets the new panel open further panels under the same node.
            lms.LoginParent = LoginParent;
        }
    }

    /// <summary>
    /// 关闭本面板。
    /// </summary>
    protected void Back()
    {
        Utils.SetActive(gameObject, false);
        Destroy(gameObject);
    }
}
