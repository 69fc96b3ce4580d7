namespace com.think.messages
{
    public class UpdatePLayerAttributeListResponse : MessageBase
    {
    }
}
