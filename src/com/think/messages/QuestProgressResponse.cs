namespace com.think.messages
{
    public class QuestProgressResponse : MessageBase
    {
    }
}
