/*
 * Weed-out reply type declaring nothing beyond what MessageBase already provides.
 */
namespace com.think.messages
{
    public class NewCrossServerKingsFightWeedOutResponse : MessageBase
    {
    }
}
