/*
 * Reply type declaring no members beyond those of MessageBase.
 */
namespace com.think.messages
{
    public class Player_GVE_InfoListResponse : MessageBase
    {
    }
}
