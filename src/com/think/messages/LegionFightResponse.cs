/*
 * Empty message carrying no fields; received fields are skipped.
 */
namespace com.think.messages
{
    public class LegionFightResponse : MessageBase
    {
    }
}
