/*
 * Message type carrying a single integer Result.
 */
namespace com.think.messages
{
    public class BossFightTheEndResponse : MessageBase
    {
        public int Result { get; set; }
    }
}
