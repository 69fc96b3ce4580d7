/*
 * Request with an int general id, a byte Site and a byte Type.
 */
namespace com.think.messages
{
    public class PlayerEmbattleRequest : MessageBase
    {
        public int General_id { get; set; }
        public byte Site { get; set; }
        public byte Type { get; set; }
    }
}
