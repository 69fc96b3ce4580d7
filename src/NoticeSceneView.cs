using UnityEngine;
using com.think.manager.dialog;

/// <summary>
/// 常驻的公告层：显示对话框和公告的内容（对话框有接收者时带确定、取消按钮），挂着国家喇叭按钮。
/// </summary>
public class NoticeSceneView : MonoBehaviour
{
    public UILabel labelContent;
    public GameObject buttonApply;
    public GameObject buttonCancel;

    private DialogItem dialog;

    void Start()
    {
        UIEventListener.Get(buttonApply).onClick = OnApply;
        UIEventListener.Get(buttonCancel).onClick = OnCancel;
        // OpenDialog may run before Start, and a dialog it opened keeps its buttons.
        if (dialog == null)
        {
            Utils.SetActive(buttonApply, false);
            Utils.SetActive(buttonCancel, false);
        }
    }

    public NoticeButtonCountry NCpuntry { get; set; }

    public void OpenDialog(DialogItem item)
    {
        labelContent.text = item.content;
        Utils.SetActive(labelContent.gameObject, true);
        // Only a dialog with a receiver is kept and shows buttons. Otherwise dialog is null and
        // the buttons are hidden.
        if (item.receiver != null)
        {
            dialog = item;
            Utils.SetActive(buttonApply, true);
            Utils.SetActive(buttonCancel, true);
        }
        else
        {
            dialog = null;
            Utils.SetActive(buttonApply, false);
            Utils.SetActive(buttonCancel, false);
        }
    }

    private void OnApply(GameObject go)
    {
        // This is reached only while the buttons show, and OpenDialog shows them only when it sets
        // dialog.
        CloseDialog(dialog.applyFunctionName);
    }

    private void OnCancel(GameObject go)
    {
        CloseDialog(dialog.cancelFunctionName);
    }

    // hides the dialog and tells its receiver which button was pressed
    private void CloseDialog(string functionName)
    {
        // The receiver is read first because dialog is cleared on the next line.
        GameObject receiver = dialog.receiver;
        dialog = null;
        labelContent.text = string.Empty;
        Utils.SetActive(buttonApply, false);
        Utils.SetActive(buttonCancel, false);
        if (receiver != null && !string.IsNullOrEmpty(functionName))
        {
            // A receiver without that method is skipped without an error.
            receiver.SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// 清空公告，去掉国家喇叭按钮。
    /// </summary>
    public void Clrear()
    {
        // Only the text and the country button are cleared. An open dialog's buttons and receiver
        // stay.
        labelContent.text = string.Empty;
        if (NCpuntry != null)
        {
            Destroy(NCpuntry.gameObject);
            NCpuntry = null;
        }
    }
}
