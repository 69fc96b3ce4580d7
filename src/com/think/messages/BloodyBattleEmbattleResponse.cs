/*
 * Empty message type declaring no fields or properties of its own.
 */
namespace com.think.messages
{
    public class BloodyBattleEmbattleResponse : MessageBase
    {
    }
}
