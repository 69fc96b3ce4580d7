/*
 * Request with a Type byte and a GeneralId int.
 */
namespace com.think.messages
{
    public class PlayerOrdnanceBagRequest : MessageBase
    {
        public byte Type { get; set; }
        public int GeneralId { get; set; }
    }
}
