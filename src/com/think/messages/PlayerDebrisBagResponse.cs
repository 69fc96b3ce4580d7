/*
 * Reply that lists DebrisBagResponse entries for the debris bag.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerDebrisBagResponse : MessageBase
    {
        public List<DebrisBagResponse> PlayerDebrisBag { get; set; }
    }
}
