/*
 * Holds a List of int in AwardList, which reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ExitGameRequest : MessageBase
    {
        public List<int> AwardList { get; set; }
    }
}
