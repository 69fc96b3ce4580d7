/*
 * Treasury reply type that adds no members to MessageBase.
 */
namespace com.think.messages
{
    public class PlayerTreasuryResponse : MessageBase
    {
    }
}
