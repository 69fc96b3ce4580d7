/*
 * Message type with a Name string and an integer Ordnance_fragments.
 */
namespace com.think.messages
{
    public class ExchangeOrdnanceResponse : MessageBase
    {
        public string Name { get; set; }
        public int Ordnance_fragments { get; set; }
    }
}
