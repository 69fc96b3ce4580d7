/*
 * Drives the e-mail binding and recovery screen: on start it either asks the server for the
 * account's e-mail status via a login request or, in find mode, shows the recovery panel directly.
 * The server's reply arrives through the Response setter, which shows the one panel in tranEmails
 * whose index equals the reply's State. OnActiveEMail checks the typed address and sends it back
 * with step 2 in find mode or step 3 otherwise, using the stored user name and password.
 */
using UnityEngine;
using com.think.messages;

public class ActiveEMailViewer : SceneViewer
{
    public Transform[] tranEmails;
    public UIInput inputEmail;
    public UILabel labelTitle;

    public bool isFindPassName;

    protected override void _OnAwake()
    {
        base._OnAwake();
        // All panels start hidden so that _OnStart or the Response setter can show exactly one.
        for (int i = 0, iMax = tranEmails.Length; i < iMax; i++)
        {
            Utils.SetActive(tranEmails[i].gameObject, false);
        }
    }

    protected override void _OnStart()
    {
        base._OnStart();
        if (!isFindPassName)
        {
            Utils.SetActive(tranEmails[(int)EmailState.SEND_EMAIL].gameObject, true);
            string userName = PlayerPrefs.GetString(GameCache.USER_NAME_KEY, string.Empty);
            string passName = PlayerPrefs.GetString(GameCache.PASS_WORD_KEY, string.Empty);
            RequestFactory.GetLoginRequest((byte)254, userName, passName, null, 1, null);
        }
        else
        {
            labelTitle.text = "找回账号";
            // Panel index 3 is used directly for the recovery view, where no server request is
            // made.
            Utils.SetActive(tranEmails[3].gameObject, true);
        }
    }

    public AccountResponse Response
    {
        set
        {
            AccountResponse temp = value;
            for (int i = 0, iMax = tranEmails.Length; i < iMax; i++)
            {
                Utils.SetActive(tranEmails[i].gameObject, false);
            }
            // State is used directly as an array index, so it must lie between 0 and
            // tranEmails.Length - 1.
            Utils.SetActive(tranEmails[temp.State].gameObject, true);
            // Input stays editable except in state 2; for any State above 0 the server's address
            // is shown.
            inputEmail.enabled = (temp.State != 2);
            if (temp.State > 0)
            {
                inputEmail.label.text = temp.Email;
            }
        }
    }

    private void OnActiveEMail()
    {
        string inputEMail = inputEmail.label.text;
        // The only format check is that the text contains an '@', so "a@" passes and "abc" shows
        // the tip.
        if (inputEMail == null || string.IsNullOrEmpty(inputEMail) || inputEMail.IndexOf("@") == -1)
        {
            SceneManager.AddTips("邮箱格式不对！");
            return;
        }
        string userName = PlayerPrefs.GetString(GameCache.USER_NAME_KEY, string.Empty);
        string passName = PlayerPrefs.GetString(GameCache.PASS_WORD_KEY, string.Empty);
        //        step = 1：发送邮件（进入场景时的默认step）
        //step = 2：找回密码
        //step = 3：绑定邮箱
        RequestFactory.GetLoginRequest((byte)254, userName, passName, null, isFindPassName ? 2 : 3, inputEMail);

    }

}
