/*
 * Ordnance bag reply that holds a single int Type.
 */
namespace com.think.messages
{
    public class PlayerOrdnanceBagResponse : MessageBase
    {
        public int Type { get; set; }
    }
}
