/*
 * Reply type declaring nothing beyond what MessageBase has.
 */
namespace com.think.messages
{
    public class QianDaoResponse : MessageBase
    {
    }
}
