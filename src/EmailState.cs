/// <summary>
/// 邮箱绑定界面的步骤（ActiveEMailViewer.tranEmails 的下标）。
/// </summary>
public enum EmailState
{
    SEND_EMAIL = 0
}
