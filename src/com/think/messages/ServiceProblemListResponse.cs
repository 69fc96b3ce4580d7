/*
 * Reply listing ServiceProblemResponse entries, each with a nickname, a description and a reply.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ServiceProblemListResponse : MessageBase
    {
        public List<ServiceProblemResponse> ServiceProblemList { get; set; }
    }
}
