/*
 * Reply that lists ResourceResponse entries in ListResponse.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ResourceListResponse : MessageBase
    {
        public List<ResourceResponse> ListResponse { get; set; }
    }
}
