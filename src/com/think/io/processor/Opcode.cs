/*
 * Two byte constants taken from ResponseType values, usable where compile-time constants are
 * needed, such as switch labels.
 */
namespace com.think.io.processor
{
    /// <summary>
    /// 渠道登录后锁屏等待的回执类型（登录请求的回执）。
    /// </summary>
    public class Opcode
    {
        public const byte E_UserLogin_LoginResponse = (byte)ResponseType.LoginResponse;
        public const byte E_UserLogin_LogoutResponse = (byte)ResponseType.AccountResponse;
    }
}
