/*
 * Detail message of seventeen fields numbered in declaration order, which is mostly alphabetical
 * here; MaterialBagNum, declared last, is field 17.
 */
namespace com.think.messages
{
    public class LivingStoneDetailResponse : MessageBase
    {
        public int ConsumeNum { get; set; }
        public string Description { get; set; }
        public int Icon_id { get; set; }
        public int Kind { get; set; }
        public int Level { get; set; }
        public int MagicAttack { get; set; }
        public int MagicDefense { get; set; }
        public int MaterialId { get; set; }
        public int MaterialNum { get; set; }
        public int NeedLevel { get; set; }
        public int PhysicsAttack { get; set; }
        public int PhysicsDefense { get; set; }
        public int SkillAttack { get; set; }
        public int SkillDefense { get; set; }
        public int Stone_id { get; set; }
        public string Stone_name { get; set; }
        /// <summary>
        /// New properties belong after this one; inserting one in alphabetical position would
        /// renumber every field after it.
        /// </summary>
        public int MaterialBagNum { get; set; }
    }
}
