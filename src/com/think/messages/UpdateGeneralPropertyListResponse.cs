namespace com.think.messages
{
    public class UpdateGeneralPropertyListResponse : MessageBase
    {
    }
}
