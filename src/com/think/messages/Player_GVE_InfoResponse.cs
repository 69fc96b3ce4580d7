/*
 * Info reply type with no members of its own.
 */
namespace com.think.messages
{
    public class Player_GVE_InfoResponse : MessageBase
    {
    }
}
