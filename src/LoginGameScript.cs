/*
 * Reads the saved credentials from GameCache into the inputs on Start. OnLogin shows a tip and
 * stops when either field is empty; otherwise it builds a login request and hands it to
 * QueueCache.
 */
using com.think.io;

/// <summary>
/// 账号登录面板：填上保存的账号和密码，登录；可回到快速开始。
/// </summary>
public class LoginGameScript : LoginManagerScript
{
    public UIInput inputName;
    public UIInput inputPassword;

    protected virtual void Start()
    {
        inputName.text = GameCache.userName;
        inputPassword.text = GameCache.userPassword;
    }

    protected void OnLogin()
    {
        if (string.IsNullOrEmpty(inputName.text) || string.IsNullOrEmpty(inputPassword.text))
        {
            SceneManager.Instance.AddTips(TextManager.yonghuminghuomimabunengweikong11);
            return;
        }
        RequestWrapper wrapper;
        RequestFactory.GetLoginRequest(out wrapper, inputName.text, inputPassword.text);
        QueueCache.instance.sendRequest(wrapper);
    }

    protected void OnBack()
    {
        // The new panel is created first, while this object and its LoginParent still exist; Back
        // then destroys this one.
        LoadNextView(1020);
        Back();
    }
}
