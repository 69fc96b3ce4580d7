/*
 * Message wrapping one nested BagResponse struct as field 1.
 */
namespace com.think.messages
{
    public class ItemSynthesizeMaterialResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
