/*
 * Envelope pairing an integer Type with fight, point-inside, monster-fight, people-list and
 * end-award payloads; nothing here ties Type to which payload is set, and each payload reads null
 * until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class ClanFightResponse2 : MessageBase
    {
        public int Type { get; set; }
        public ClanFightResponse FightResponse { get; set; }
        public ClanfightPointInsideResponse ClanfightPointInsideResponse { get; set; }
        public ClanFightSimpleFightDataResponse MonsterFightResponse { get; set; }
        public List<int> PointPeopleList { get; set; }
        public ClanFightEndAwardResponse EndAward { get; set; }
    }
}
