namespace com.think.messages
{
    public class QuestionResponse : MessageBase
    {
    }
}
