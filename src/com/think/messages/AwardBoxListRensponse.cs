namespace com.think.messages
{
    public class AwardBoxListRensponse : MessageBase
    {
    }
}
