/*
 * Empty message type that declares no members beyond inheriting MessageBase.
 */
namespace com.think.messages
{
    public class ActiveDegreeResponse : MessageBase
    {
    }
}
