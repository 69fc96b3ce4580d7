/*
 * Empty message type; despite its name it holds no list.
 */
namespace com.think.messages
{
    public class ClanListResponse : MessageBase
    {
    }
}
