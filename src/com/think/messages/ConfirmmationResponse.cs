namespace com.think.messages
{
    public class ConfirmmationResponse : MessageBase
    {
    }
}
