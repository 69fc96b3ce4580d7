/*
 * Garrison reply type, embedded in PlayerFightResponse, that declares no members.
 */
namespace com.think.messages
{
    public class PlunderGarrisonResponse : MessageBase
    {
    }
}
