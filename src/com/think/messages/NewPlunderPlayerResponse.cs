/*
 * Plunder player reply type that declares no members beyond MessageBase.
 */
namespace com.think.messages
{
    public class NewPlunderPlayerResponse : MessageBase
    {
    }
}
