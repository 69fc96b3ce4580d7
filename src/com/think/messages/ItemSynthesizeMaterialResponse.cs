namespace com.think.messages
{
    public class ItemSynthesizeMaterialResponse : MessageBase
    {
    }
}
