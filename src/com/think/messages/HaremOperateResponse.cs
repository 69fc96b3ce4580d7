/*
 * Empty message carrying no wire fields in either direction.
 */
namespace com.think.messages
{
    public class HaremOperateResponse : MessageBase
    {
    }
}
