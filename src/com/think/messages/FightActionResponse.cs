/*
 * Message type for one fight action: attacker and target object ids, a skill id and name, attacker
 * effect and dander, and a List of HarmTargetResponse. Only Image and Skill_image are tracked in
 * __isset when set; every other member is a plain auto-property.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class FightActionResponse : MessageBase
    {
        private int _image;
        private int _skill_image;

        public int ByType { get; set; }
        public int GeneralId { get; set; }
        public int AttackerObjectID { get; set; }
        public int TargetObjectID { get; set; }
        public int SkillID { get; set; }
        public string SkillName { get; set; }
        public int AttackerEffect { get; set; }
        public int AttackerDander { get; set; }

        public int Image
        {
            get
            {
                return _image;
            }
            set
            {
                __isset.image = true;
                this._image = value;
            }
        }

        public int Skill_image
        {
            get
            {
                return _skill_image;
            }
            set
            {
                __isset.skill_image = true;
                this._skill_image = value;
            }
        }

        /// <summary>
        /// HarmTargetList starts null, not empty, so check it before iterating.
        /// </summary>
        public List<HarmTargetResponse> HarmTargetList { get; set; }

        /// <summary>
        /// Flags start false; assigning Image or Skill_image sets its flag even when the value is
        /// 0.
        /// </summary>
        public Isset __isset;

        public struct Isset
        {
            public bool image;
            public bool skill_image;
        }
    }
}
