/*
 * Single-member enum; a message property of this type is sent as an I32.
 */
namespace com.think.messages
{
    public enum MiningFightType
    {
        ATTACKER = 1
    }
}
