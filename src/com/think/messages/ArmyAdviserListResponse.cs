/*
 * Empty message type; it declares no members beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class ArmyAdviserListResponse : MessageBase
    {
    }
}
