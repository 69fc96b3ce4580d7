/*
 * Fight response message that declares no members beyond those inherited from MessageBase.
 */
namespace com.think.messages
{
    public class NewCrossServerKingsFightResponse : MessageBase
    {
    }
}
