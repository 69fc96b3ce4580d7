/*
 * City reply listing ConstructResponse entries in ConstructResponseList.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerCityResponse : MessageBase
    {
        public List<ConstructResponse> ConstructResponseList { get; set; }
    }
}
