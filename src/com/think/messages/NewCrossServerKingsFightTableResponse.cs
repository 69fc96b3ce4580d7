/*
 * Fight table reply type that adds no members of its own to MessageBase.
 */
namespace com.think.messages
{
    public class NewCrossServerKingsFightTableResponse : MessageBase
    {
    }
}
