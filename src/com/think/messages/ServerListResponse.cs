/*
 * Server list reply with an int ResType and two ServerResponse lists, one for logged-in servers
 * and one for new servers.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ServerListResponse : MessageBase
    {
        public List<ServerResponse> HasLoginServerResponseList { get; set; }
        public List<ServerResponse> NewServerResponseList { get; set; }
        public int ResType { get; set; }
    }
}
