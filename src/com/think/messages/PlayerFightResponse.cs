/*
 * Fight result reply carrying both sides' names, strategies, losses, friend data and image ids,
 * plus rewards, an action list and outcome flags. Five properties use explicit backing fields: the
 * two army image ids, BorrowGeneralList, Defeat_score and ListAward. Their setters also raise a
 * matching flag in __isset, and every other property is a plain auto-property. A reader checks
 * __isset to tell an assigned value from a default one, because the getters alone cannot tell a 0
 * or null that was set from one never touched.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PlayerFightResponse : MessageBase
    {
        /// <summary>
        /// Backing fields for the five tracked properties; writing them directly skips the __isset
        /// flags, so code inside the class should go through the properties.
        /// </summary>
        private int _attacker_army_units_imageId;
        private List<GeneralResponse> _borrowGeneralList;
        private List<PlayerFightScoreResponse> _defeat_score;
        private List<ResourceResponse> _listAward;
        private int _target_army_units_imageId;

        public int Adam_war { get; set; }
        public int Attacker_army_units_imageId
        {
            get
            {
                return _attacker_army_units_imageId;
            }
            set
            {
                // Marks the id as assigned even when the value is 0. Setting
                // Attacker_army_units_imageId = 0 leaves the value at 0 but flips the flag from
                // false to true.
                __isset.attacker_army_units_imageId = true;
                this._attacker_army_units_imageId = value;
            }
        }

        public int Attacker_fighting_capacity { get; set; }
        public int Attacker_strategy { get; set; }
        public int Attacker_strategy_icon { get; set; }
        public string Attacker_strategy_name { get; set; }
        /// <summary>
        /// Friend data is keyed by a byte, so each side has at most 256 distinct keys; TargetFriend
        /// has the same shape.
        /// </summary>
        public Dictionary<byte, FightFriendDataResponse> AttackerFriend { get; set; }
        public int AttackerLoss { get; set; }
        public string AttackerName { get; set; }
        public Dictionary<byte, int> AttackerStrategyAttributeMap { get; set; }
        public List<GeneralResponse> BorrowGeneralList
        {
            get
            {
                return _borrowGeneralList;
            }
            set
            {
                // The flag is raised for any value, null included, so assigning null still reads
                // as set.
                __isset.borrowGeneralList = true;
                this._borrowGeneralList = value;
            }
        }

        public List<PlayerFightScoreResponse> Defeat_score
        {
            get
            {
                return _defeat_score;
            }
            set
            {
                __isset.defeat_score = true;
                this._defeat_score = value;
            }
        }

        public int Exp { get; set; }
        public int Exploit { get; set; }
        public string Fight_share_name { get; set; }
        public int Fight_time { get; set; }
        public List<FightActionResponse> FightActionList { get; set; }
        public int Food { get; set; }
        public int Fragment { get; set; }
        public int General_id { get; set; }
        public int General_soul { get; set; }
        public int Id { get; set; }
        public int IsFightStrategy { get; set; }
        public bool IsPass { get; set; }
        public bool IsSucc { get; set; }
        public int ItemID { get; set; }
        public int ItemImage { get; set; }
        public string ItemName { get; set; }
        public int Leader_id { get; set; }
        public List<ResourceResponse> ListAward
        {
            get
            {
                return _listAward;
            }
            set
            {
                __isset.listAward = true;
                this._listAward = value;
            }
        }

        public List<FightStrategyResponse> ListFightStrategy { get; set; }
        public int Money { get; set; }
        public PlunderGarrisonResponse PlunderGarrison { get; set; }
        public int Prestige { get; set; }
        public QuestionResponse QuestionResponse { get; set; }
        public Dictionary<byte, int> RestrainStrategyAttributeMap { get; set; }
        public int Result_type { get; set; }
        public int Scene { get; set; }
        public int Strategy_restrain { get; set; }
        public int Target_army_units_imageId
        {
            get
            {
                return _target_army_units_imageId;
            }
            set
            {
                __isset.target_army_units_imageId = true;
                this._target_army_units_imageId = value;
            }
        }

        public int Target_fighting_capacity { get; set; }
        public int Target_strategy { get; set; }
        public int Target_strategy_icon { get; set; }
        public string Target_strategy_name { get; set; }
        public Dictionary<byte, FightFriendDataResponse> TargetFriend { get; set; }
        public int TargetLoss { get; set; }
        public string TargetName { get; set; }
        public Dictionary<byte, int> TargetStrategyAttributeMap { get; set; }
        public int Technique { get; set; }
        public bool IsLast { get; set; }

        /// <summary>
        /// A public mutable field rather than a property, so __isset.listAward = true writes
        /// straight into this object. Copying __isset to a local copies the struct, and later
        /// writes to that copy do not reach the object.
        /// </summary>
        public Isset __isset;

        /// <summary>
        /// One flag per tracked property; all start false and nothing in the class clears them, so
        /// a flag stays true once its setter has run.
        /// </summary>
        public struct Isset
        {
            public bool attacker_army_units_imageId;
            public bool borrowGeneralList;
            public bool defeat_score;
            public bool listAward;
            public bool target_army_units_imageId;
        }
    }
}
