/*
 * Message with one list field of ExchangeOrdnanceResponse structs at id 1.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ListExchangeOrdnanceResponse : MessageBase
    {
        public List<ExchangeOrdnanceResponse> ListOrdnance { get; set; }
    }
}
