/*
 * Message type wrapping one nested CDTimeResponse in CdTimeResponse.
 */
namespace com.think.messages
{
    public class CollectResponse : MessageBase
    {
        public CDTimeResponse CdTimeResponse { get; set; }
    }
}
