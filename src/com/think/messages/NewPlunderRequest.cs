/*
 * Plunder request with a Type byte, an int user id, a map id and a Slogan string.
 */
namespace com.think.messages
{
    public class NewPlunderRequest : MessageBase
    {
        public byte Type { get; set; }
        public int User_id { get; set; }
        public int MapId { get; set; }
        public string Slogan { get; set; }
    }
}
