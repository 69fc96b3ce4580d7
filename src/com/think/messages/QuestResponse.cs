namespace com.think.messages
{
    public class QuestResponse : MessageBase
    {
    }
}
