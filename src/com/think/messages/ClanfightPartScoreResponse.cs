/*
 * Score summary message whose fourteen properties each wrap a private backing field and, on set,
 * mark a matching flag in the public __isset struct. Attack and defend sides are mirrored for
 * score, top killer name and count, energy and contribute, followed by Win_money, Draw_money,
 * Contribute and ScoreSource. Getters never check a flag, so an unset int reads 0 and an unset
 * string reads null.
 */
namespace com.think.messages
{
    public class ClanfightPartScoreResponse : MessageBase
    {
        /// <summary>
        /// Backing fields hold each property's value; writing them directly from inside the class
        /// would bypass the __isset flag, so assign through the properties.
        /// </summary>
        private int _attackScore;
        private int _defendScore;
        private string _attackMaxKillNumName;
        private int _attackMaxKillNum;
        private string _defendMaxKillNumName;
        private int _defendMaxKillNum;
        private int _attackEnergy;
        private int _defendEnergy;
        private int _attackContribute;
        private int _defendContribute;
        private int _win_money;
        private int _draw_money;
        private int _contribute;
        private int _scoreSource;

        /// <summary>
        /// Each setter below raises its flag before storing; neither step can throw, so a flag is
        /// never left set without a matching value.
        /// </summary>
        public int AttackScore
        {
            get
            {
                return _attackScore;
            }
            set
            {
                __isset.attackScore = true;
                this._attackScore = value;
            }
        }

        public int DefendScore
        {
            get
            {
                return _defendScore;
            }
            set
            {
                __isset.defendScore = true;
                this._defendScore = value;
            }
        }

        /// <summary>
        /// The string properties accept null; assigning null still marks the flag true, so a flag
        /// means assigned, not non-null.
        /// </summary>
        public string AttackMaxKillNumName
        {
            get
            {
                return _attackMaxKillNumName;
            }
            set
            {
                __isset.attackMaxKillNumName = true;
                this._attackMaxKillNumName = value;
            }
        }

        /// <summary>
        /// AttackMaxKillNum pairs with AttackMaxKillNumName above, but they are set separately, so
        /// one can be flagged while the other is not.
        /// </summary>
        public int AttackMaxKillNum
        {
            get
            {
                return _attackMaxKillNum;
            }
            set
            {
                __isset.attackMaxKillNum = true;
                this._attackMaxKillNum = value;
            }
        }

        public string DefendMaxKillNumName
        {
            get
            {
                return _defendMaxKillNumName;
            }
            set
            {
                __isset.defendMaxKillNumName = true;
                this._defendMaxKillNumName = value;
            }
        }

        public int DefendMaxKillNum
        {
            get
            {
                return _defendMaxKillNum;
            }
            set
            {
                __isset.defendMaxKillNum = true;
                this._defendMaxKillNum = value;
            }
        }

        public int AttackEnergy
        {
            get
            {
                return _attackEnergy;
            }
            set
            {
                __isset.attackEnergy = true;
                this._attackEnergy = value;
            }
        }

        public int DefendEnergy
        {
            get
            {
                return _defendEnergy;
            }
            set
            {
                __isset.defendEnergy = true;
                this._defendEnergy = value;
            }
        }

        public int AttackContribute
        {
            get
            {
                return _attackContribute;
            }
            set
            {
                __isset.attackContribute = true;
                this._attackContribute = value;
            }
        }

        public int DefendContribute
        {
            get
            {
                return _defendContribute;
            }
            set
            {
                __isset.defendContribute = true;
                this._defendContribute = value;
            }
        }

        /// <summary>
        /// Win_money and Draw_money are independent fields; nothing in this type picks one by
        /// outcome, and both can be set at once.
        /// </summary>
        public int Win_money
        {
            get
            {
                return _win_money;
            }
            set
            {
                __isset.win_money = true;
                this._win_money = value;
            }
        }

        public int Draw_money
        {
            get
            {
                return _draw_money;
            }
            set
            {
                __isset.draw_money = true;
                this._draw_money = value;
            }
        }

        public int Contribute
        {
            get
            {
                return _contribute;
            }
            set
            {
                __isset.contribute = true;
                this._contribute = value;
            }
        }

        /// <summary>
        /// ScoreSource is a plain int whose values this type does not interpret or range-check.
        /// </summary>
        public int ScoreSource
        {
            get
            {
                return _scoreSource;
            }
            set
            {
                __isset.scoreSource = true;
                this._scoreSource = value;
            }
        }

        /// <summary>
        /// Public struct field, zeroed when the object is built so every flag starts false; no
        /// shown code resets a flag once set. Reading __isset into a local copies the struct, so
        /// changing that copy leaves this object's flags alone.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// One bool per property, in the same order as the properties; adding a property needs both
        /// a flag here and a line in its setter that raises it.
        /// </summary>
        public struct Isset
        {
            public bool attackScore;
            public bool defendScore;
            public bool attackMaxKillNumName;
            public bool attackMaxKillNum;
            public bool defendMaxKillNumName;
            public bool defendMaxKillNum;
            public bool attackEnergy;
            public bool defendEnergy;
            public bool attackContribute;
            public bool defendContribute;
            public bool win_money;
            public bool draw_money;
            public bool contribute;
            public bool scoreSource;
        }
    }
}
