/*
 * Detail reply for one equipment entry, with a name, an image, stat ints such as attacks, defenses
 * and rates, and several Dictionary<int, DebrisDetailResponse> maps. Every property is an
 * auto-property, so the ints start at 0. The five dictionaries, MadeId and MaterialId_1 to
 * MaterialId_4, stay null until assigned.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class SpecialEquipmentDetailResponse : MessageBase
    {
        public int AddDander { get; set; }
        public int AddHp { get; set; }
        public int ConsumeNum { get; set; }
        public int CriticalHitRate { get; set; }
        public int DestroyRate { get; set; }
        public int EfficiencyId { get; set; }
        public int EviteRate { get; set; }
        public int HitRate { get; set; }
        public int ImageId { get; set; }
        public Dictionary<int, DebrisDetailResponse> MadeId { get; set; }
        public int MadeNum { get; set; }
        public int Magic { get; set; }
        public int MagicAttack { get; set; }
        public int MagicDefense { get; set; }
        public int MaterialConsumeNum { get; set; }
        /// <summary>
        /// MaterialId_1 to MaterialId_4 and Num1 to Num4 are eight independent properties; nothing
        /// in the class ties a map to a count.
        /// </summary>
        public Dictionary<int, DebrisDetailResponse> MaterialId_1 { get; set; }
        public Dictionary<int, DebrisDetailResponse> MaterialId_2 { get; set; }
        public Dictionary<int, DebrisDetailResponse> MaterialId_3 { get; set; }
        public Dictionary<int, DebrisDetailResponse> MaterialId_4 { get; set; }
        public string Name { get; set; }
        public int Num1 { get; set; }
        public int Num2 { get; set; }
        public int Num3 { get; set; }
        public int Num4 { get; set; }
        public int PhysicsAttack { get; set; }
        public int PhysicsDefense { get; set; }
        public int Power { get; set; }
        public int Skill { get; set; }
        public int SkillAttack { get; set; }
        public int SkillDefense { get; set; }
        public int TenacityRate { get; set; }
        public int TurnBackRate { get; set; }
    }
}
