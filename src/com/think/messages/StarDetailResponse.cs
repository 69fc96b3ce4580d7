/*
 * Message carrying a star id and a general id, both ints.
 */
namespace com.think.messages
{
    public class StarDetailResponse : MessageBase
    {
        public int Star_id { get; set; }
        public int General_id { get; set; }
    }
}
