/*
 * Reply type with no members declared beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class PlayerWashPointResponse : MessageBase
    {
    }
}
