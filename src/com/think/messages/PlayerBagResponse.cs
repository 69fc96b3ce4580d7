namespace com.think.messages
{
    public class PlayerBagResponse : MessageBase
    {
    }
}
