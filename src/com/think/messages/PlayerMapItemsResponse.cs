namespace com.think.messages
{
    public class PlayerMapItemsResponse : MessageBase
    {
    }
}
