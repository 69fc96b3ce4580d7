/*
 * Boss fight reply type that declares no members of its own.
 */
namespace com.think.messages
{
    public class PlayerBossFightResponse : MessageBase
    {
    }
}
