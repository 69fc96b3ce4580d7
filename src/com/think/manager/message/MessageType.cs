/*
 * Kinds of messages MessageManager routes by; User is another name for PLAYER_MSG (1).
 */
namespace com.think.manager.message
{
    public enum MessageType
    {
        PLAYER_MSG = 1,
        User = PLAYER_MSG,
        FUNCTION_HINT = 2
    }
}
