/*
 * Request with an int Id and a byte Rerun_type.
 */
namespace com.think.messages
{
    public class PlayerFightRerunRequest : MessageBase
    {
        public int Id { get; set; }
        public byte Rerun_type { get; set; }
    }
}
