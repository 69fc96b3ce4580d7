/*
 * Message type carrying a single Type byte, range 0 to 255.
 */
namespace com.think.messages
{
    public class CureWaterReqeust : MessageBase
    {
        public byte Type { get; set; }
    }
}
