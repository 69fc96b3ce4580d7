/*
 * Request with ReqType as byte field 1, then User_id, UserName and ChatMsg as fields 2 to 4.
 */
namespace com.think.messages
{
    public class FriendsRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int User_id { get; set; }
        public string UserName { get; set; }
        public string ChatMsg { get; set; }
    }
}
