/*
 * Describes one general as thirty fields numbered 1 to 30 in declaration order, mixing ints,
 * bytes, strings, nested structs and a list of BagResponse.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class GeneralResponse : MessageBase
    {
        public int General_id { get; set; }
        public int General_instance_id { get; set; }
        public string Name { get; set; }
        public int Icon { get; set; }
        public int Level { get; set; }
        public int Exp { get; set; }
        public int UpgradeNeedExp { get; set; }
        public int Star_lvl { get; set; }
        public int General_type { get; set; }
        /// <summary>
        /// Cell and Soldiers_type travel as bytes; values above 127 go out negative and read back
        /// unchanged.
        /// </summary>
        public byte Cell { get; set; }
        public byte Soldiers_type { get; set; }
        public string Specialty { get; set; }
        public int Specialty_type { get; set; }
        public string Category { get; set; }
        public int Category_id { get; set; }
        public string Category_intro { get; set; }
        public string General_intro { get; set; }
        public string TacticsName { get; set; }
        public int Tactics_icon { get; set; }
        public string Tactics_intro { get; set; }
        public string Short_desc { get; set; }
        public int Attack_type { get; set; }
        public int Attack_type2 { get; set; }
        public int Coupon_gold { get; set; }
        /// <summary>
        /// BaseProp is field 25 and AdvProp field 26; each is written as a nested struct only when
        /// non-null.
        /// </summary>
        public BasePropResponse BaseProp { get; set; }
        public AdvPropResponse AdvProp { get; set; }
        /// <summary>
        /// Field 27: a null list is omitted, while an empty list is written with a count of zero.
        /// </summary>
        public List<BagResponse> EquipmentOnBody { get; set; }
        public GeneralPeirasmosResponse GeneralPeirasmos { get; set; }
        /// <summary>
        /// Fields 29 and 30; adding a property above them would renumber both.
        /// </summary>
        public int ExchangePrice { get; set; }
        public int ExchangePrice2 { get; set; }
    }
}
