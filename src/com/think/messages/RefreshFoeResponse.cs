/*
 * Reply type, held by NewCrossServerKingsResponse, that declares no members.
 */
namespace com.think.messages
{
    public class RefreshFoeResponse : MessageBase
    {
    }
}
