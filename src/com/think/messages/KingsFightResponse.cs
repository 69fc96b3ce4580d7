/*
 * Message of six fields in which only Fight_propress is optional, governed by its __isset flag.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class KingsFightResponse : MessageBase
    {
        private int _fight_propress;

        public int ResType { get; set; }
        public int Kings_fight_type { get; set; }

        /// <summary>
        /// Field 3. It is left out of the output until its setter runs, and reading a value runs
        /// the setter.
        /// </summary>
        public int Fight_propress
        {
            get
            {
                return _fight_propress;
            }
            set
            {
                __isset.fight_propress = true;
                this._fight_propress = value;
            }
        }

        public string Title { get; set; }
        public KingsMoBaiResponse KingsMoBaiResponse { get; set; }
        public List<KingsFightLogResponse> KingsFightLogList { get; set; }

        /// <summary>
        /// Public and named __isset so that MessageBase can find the flag by reflection.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool fight_propress;
        }
    }
}
