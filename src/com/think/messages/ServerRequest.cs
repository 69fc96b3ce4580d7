/*
 * Server request with a Type byte, a server id, a NickName, Sax and HeadIcon bytes, and a user id.
 */
namespace com.think.messages
{
    public class ServerRequest : MessageBase
    {
        public byte Type { get; set; }
        public int Server_id { get; set; }
        public string NickName { get; set; }
        public byte Sax { get; set; }
        public byte HeadIcon { get; set; }
        public int User_id { get; set; }
    }
}
