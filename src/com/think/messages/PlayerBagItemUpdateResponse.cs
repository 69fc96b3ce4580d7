/*
 * Wraps one BagResponse as a single bag item update.
 */
namespace com.think.messages
{
    public class PlayerBagItemUpdateResponse : MessageBase
    {
        public BagResponse BagResponse { get; set; }
    }
}
