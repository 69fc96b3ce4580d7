/*
 * Reply type with no members of its own declared.
 */
namespace com.think.messages
{
    public class QueryPlayerGeneralDetailResponse : MessageBase
    {
    }
}
