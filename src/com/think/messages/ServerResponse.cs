/*
 * One server entry with an id, a name, an int State, IsHasRole and IsNewServer flags, and a
 * Remote_host string with an int Remote_port.
 */
namespace com.think.messages
{
    public class ServerResponse : MessageBase
    {
        public bool IsHasRole { get; set; }
        public bool IsNewServer { get; set; }
        public int Server_id { get; set; }
        public string Server_name { get; set; }
        public int State { get; set; }
        public string Remote_host { get; set; }
        public int Remote_port { get; set; }
    }
}
