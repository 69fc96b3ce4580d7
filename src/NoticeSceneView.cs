using UnityEngine;
using com.think.manager.dialog;

/// <summary>
/// 常驻的公告层：显示对话框和公告的内容，挂着国家喇叭按钮。
/// </summary>
public class NoticeSceneView : MonoBehaviour
{
    public UILabel labelContent;

    public NoticeButtonCountry NCpuntry { get; set; }

    public void OpenDialog(DialogItem item)
    {
        labelContent.text = item.content;
        Utils.SetActive(labelContent.gameObject, true);
    }

    /// <summary>
    /// 清空公告，去掉国家喇叭按钮。
    /// </summary>
    public void Clrear()
    {
        labelContent.text = string.Empty;
        if (NCpuntry != null)
        {
            Destroy(NCpuntry.gameObject);
            NCpuntry = null;
        }
    }
}
