/*
 * Empty message: output holds only the stop marker, and input is skipped.
 */
namespace com.think.messages
{
    public class ListActivityResponse : MessageBase
    {
    }
}
