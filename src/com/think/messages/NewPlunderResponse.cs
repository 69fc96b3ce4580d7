namespace com.think.messages
{
    public class NewPlunderResponse : MessageBase
    {
    }
}
