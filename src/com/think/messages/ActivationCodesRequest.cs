/*
 * Message type holding a ReqType byte and an ActivationCodes string.
 */
namespace com.think.messages
{
    public class ActivationCodesRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public string ActivationCodes { get; set; }
    }
}
