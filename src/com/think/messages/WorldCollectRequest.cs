namespace com.think.messages
{
    public class WorldCollectRequest : MessageBase
    {
        /// <summary>
        /// This is held in one byte, so only 0 to 255 fit.
        /// </summary>
        public byte CollectType { get; set; }
        public int MapID { get; set; }
    }
}
