/*
 * Plunder map reply that carries only an int Type.
 */
namespace com.think.messages
{
    public class PlayerNewPlunderMapResponse : MessageBase
    {
        public int Type { get; set; }
    }
}
