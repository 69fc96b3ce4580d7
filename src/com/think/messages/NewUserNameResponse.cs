/*
 * Reply carrying a single UserName string, which is null until assigned.
 */
namespace com.think.messages
{
    public class NewUserNameResponse : MessageBase
    {
        public string UserName { get; set; }
    }
}
