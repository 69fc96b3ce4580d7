/*
 * Dice reply with an award list, roll points and a gold cost. The Award and RollPoints setters
 * also set flags in __isset, so a reader can tell an assigned list from an untouched null.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class RollDiceResponse : MessageBase
    {
        private List<ResourceResponse> _award;
        private List<int> _rollPoints;

        public List<ResourceResponse> Award
        {
            get
            {
                return _award;
            }
            set
            {
                __isset.award = true;
                this._award = value;
            }
        }

        public int Consume_gold { get; set; }
        public List<int> RollPoints
        {
            get
            {
                return _rollPoints;
            }
            set
            {
                __isset.rollPoints = true;
                this._rollPoints = value;
            }
        }

        /// <summary>
        /// A struct field, so writes through __isset reach this object; its flags start false and
        /// are never cleared here.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool award;
            public bool rollPoints;
        }
    }
}
