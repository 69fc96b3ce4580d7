/*
 * Message type mixing three plain auto-properties with two tracked ones, Count_down and
 * ClanFightPlayerSelfResponse, whose setters also flip a matching flag in the public __isset
 * struct before storing the value.
 */
namespace com.think.messages
{
    public class ClanFightMapResponse : MessageBase
    {
        private int _count_down;
        private ClanFightPlayerSelfResponse _clanFightPlayerSelfResponse;

        public int Re_type { get; set; }
        public int AttackClanId { get; set; }
        public int DefendClanId { get; set; }

        public int Count_down
        {
            get
            {
                return _count_down;
            }
            set
            {
                __isset.count_down = true;
                this._count_down = value;
            }
        }

        public ClanFightPlayerSelfResponse ClanFightPlayerSelfResponse
        {
            get
            {
                return _clanFightPlayerSelfResponse;
            }
            set
            {
                __isset.clanFightPlayerSelfResponse = true;
                this._clanFightPlayerSelfResponse = value;
            }
        }

        /// <summary>
        /// Flags start false and nothing shown clears them, so an assigned 0 or null can be told
        /// apart from a value never set; since Isset is a struct, copying __isset to a local gives
        /// an independent copy.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool count_down;
            public bool clanFightPlayerSelfResponse;
        }
    }
}
