/*
 * Two-valued enum; a message property of this type is sent as an I32.
 */
namespace com.think.messages
{
    public enum MiningFightResultType
    {
        FAILURE = 0,
        SUCCESS = 1
    }
}
