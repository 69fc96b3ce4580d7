/// <summary>
/// 注册面板：输入新账号和密码，注册并登录（如账号登录面板，只是不填保存的账号）；可回到快速开始。
/// </summary>
public class RegisterGameScript : LoginGameScript
{
    /// <summary>
    /// The override is empty, so the saved name and password are not filled in.
    /// </summary>
    protected override void Start()
    {
    }
}
