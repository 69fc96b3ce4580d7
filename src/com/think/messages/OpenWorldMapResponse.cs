/*
 * World map reply with a clan id and int counters; ClanMapsMap keys ints to byte lists, and
 * ValidTime is a long unlike the other number fields.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class OpenWorldMapResponse : MessageBase
    {
        public int ClanId { get; set; }
        public Dictionary<int, List<byte>> ClanMapsMap { get; set; }
        public int ClanRes { get; set; }
        public int Contribute { get; set; }
        public int FightClanId { get; set; }
        public int GetState { get; set; }
        public int ProvNum { get; set; }
        public int StartId { get; set; }
        public long ValidTime { get; set; }
    }
}
