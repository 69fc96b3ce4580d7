/*
 * Empty message type; it declares no count field of its own.
 */
namespace com.think.messages
{
    public class BossFightPeopleNumberResponse : MessageBase
    {
    }
}
