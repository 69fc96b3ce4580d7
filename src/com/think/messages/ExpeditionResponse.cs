/*
 * Message type whose Name, Max_hp, Hp, Effect and Player_hp setters each also set a matching flag
 * in the public __isset struct, while Icon is a plain auto-property with no flag. Flags start
 * false and nothing shown clears them, so a reader can tell an assigned 0 or null from an
 * untouched field.
 */
namespace com.think.messages
{
    public class ExpeditionResponse : MessageBase
    {
        private string _name;
        private int _max_hp;
        private int _hp;
        private int _effect;
        private int _player_hp;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                __isset.name = true;
                this._name = value;
            }
        }

        /// <summary>
        /// Icon has no flag, so nothing records whether it was set; an unset Icon simply reads 0.
        /// </summary>
        public int Icon { get; set; }

        public int Max_hp
        {
            get
            {
                return _max_hp;
            }
            set
            {
                __isset.max_hp = true;
                this._max_hp = value;
            }
        }

        /// <summary>
        /// Hp and Max_hp are stored independently; nothing here keeps Hp within 0 to Max_hp.
        /// </summary>
        public int Hp
        {
            get
            {
                return _hp;
            }
            set
            {
                __isset.hp = true;
                this._hp = value;
            }
        }

        public int Effect
        {
            get
            {
                return _effect;
            }
            set
            {
                __isset.effect = true;
                this._effect = value;
            }
        }

        public int Player_hp
        {
            get
            {
                return _player_hp;
            }
            set
            {
                __isset.player_hp = true;
                this._player_hp = value;
            }
        }

        public Isset __isset;

        public struct Isset
        {
            public bool name;
            public bool max_hp;
            public bool hp;
            public bool effect;
            public bool player_hp;
        }
    }
}
