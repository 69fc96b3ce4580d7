/*
 * Empty message type declaring nothing beyond MessageBase.
 */
namespace com.think.messages
{
    public class BossFightResultResponse : MessageBase
    {
    }
}
