/*
 * Request with ReqType as byte field 1, followed by four I32 fields numbered 2 to 5.
 */
namespace com.think.messages
{
    public class KingsFightRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int Against_id { get; set; }
        public int Bet_user_id { get; set; }
        public int Bet_money { get; set; }
        public int Bet_user_server_id { get; set; }
    }
}
