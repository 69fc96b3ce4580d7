namespace com.think.messages
{
    public class QuestListResponse : MessageBase
    {
    }
}
