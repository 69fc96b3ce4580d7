namespace com.think.messages
{
    /// <summary>
    /// Message type with a Type byte and ids for dungeon, general, map, award, event award and
    /// borrowed general, plus an Ischecked flag defaulting to false.
    /// </summary>
    public class DungeonRequest : MessageBase
    {
        public byte Type { get; set; }
        public int DungeonId { get; set; }
        public int General_id { get; set; }
        public int DungeonMapID { get; set; }
        public bool Ischecked { get; set; }
        public int Award_id { get; set; }
        public int Event_award { get; set; }
        public int Borrow_general_id { get; set; }
    }
}
