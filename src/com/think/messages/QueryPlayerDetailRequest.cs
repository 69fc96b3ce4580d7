/*
 * Detail query with a Type byte, a general id, and a user id held in both int and long forms.
 */
namespace com.think.messages
{
    public class QueryPlayerDetailRequest : MessageBase
    {
        public byte Type { get; set; }
        public int User_id { get; set; }
        public int GeneralId { get; set; }
        public long User_id_long { get; set; }
    }
}
