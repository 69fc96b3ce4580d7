/*
 * Hint reply carrying int Type, Id and Level fields.
 */
namespace com.think.messages
{
    public class SkipHintResponse : MessageBase
    {
        public int Type { get; set; }
        public int Id { get; set; }
        public int Level { get; set; }
    }
}
