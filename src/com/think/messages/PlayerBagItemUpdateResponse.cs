namespace com.think.messages
{
    public class PlayerBagItemUpdateResponse : MessageBase
    {
    }
}
