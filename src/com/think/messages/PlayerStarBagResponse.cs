/*
 * Star bag reply type that declares no members of its own.
 */
namespace com.think.messages
{
    public class PlayerStarBagResponse : MessageBase
    {
    }
}
