/*
 * Message type carrying only an integer Image_type.
 */
namespace com.think.messages
{
    public class DoorsMonsterResponse : MessageBase
    {
        public int Image_type { get; set; }
    }
}
