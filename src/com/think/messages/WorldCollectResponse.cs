/*
 * Message of eleven plain int or string properties plus User_id, the one property whose setter
 * raises a flag, __isset.user_id. That flag lets code tell a user id set to 0 from one never
 * assigned; the other fields keep no such record.
 */
namespace com.think.messages
{
    public class WorldCollectResponse : MessageBase
    {
        private int _user_id;

        public int Banner_icon { get; set; }
        public string Banner_name { get; set; }
        public int Exploit { get; set; }
        public int Food { get; set; }
        public int Forces { get; set; }
        public int General_soul { get; set; }
        public int MapID { get; set; }
        public int Money { get; set; }
        public int Output_type { get; set; }
        public int Prestige { get; set; }
        public int Technique { get; set; }
        public int User_id
        {
            get
            {
                return _user_id;
            }
            set
            {
                __isset.user_id = true;
                this._user_id = value;
            }
        }

        public Isset __isset;

        public struct Isset
        {
            public bool user_id;
        }
    }
}
