/*
 * Request that carries nothing but a Type byte.
 */
namespace com.think.messages
{
    public class PickPeachRequest : MessageBase
    {
        public byte Type { get; set; }
    }
}
