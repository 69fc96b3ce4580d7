namespace com.think.messages
{
    public class NewCrossPlayerFightLogResponse : MessageBase
    {
    }
}
