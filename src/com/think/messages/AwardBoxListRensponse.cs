/*
 * Wraps a List of AwardBoxRensponse entries; the list reads null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class AwardBoxListRensponse : MessageBase
    {
        public List<AwardBoxRensponse> AwardBoxList { get; set; }
    }
}
