using com.think.io;

/// <summary>
/// 注册面板：输入新账号和密码，注册并登录；可回到快速开始。
/// </summary>
public class RegisterGameScript : LoginManagerScript
{
    public UIInput inputName;
    public UIInput inputPassword;

    private void OnRegister()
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

    private void OnBack()
    {
        LoadNextView(1020);
        Back();
    }
}
