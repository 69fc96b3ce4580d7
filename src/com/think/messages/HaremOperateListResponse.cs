/*
 * Empty message; every field arriving for it is skipped when read.
 */
namespace com.think.messages
{
    public class HaremOperateListResponse : MessageBase
    {
    }
}
