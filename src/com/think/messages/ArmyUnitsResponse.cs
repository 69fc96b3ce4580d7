/*
 * Flat message type with a Name string and eleven integer fields for image, efficiency, range,
 * status, upgrade status, luck, material and counts; nothing links or validates them.
 */
namespace com.think.messages
{
    public class ArmyUnitsResponse : MessageBase
    {
        public string Name { get; set; }
        public int Image_id { get; set; }
        public int Efficiency_id { get; set; }
        public int Att_range { get; set; }
        public int Status { get; set; }
        public int Upgrade_status { get; set; }
        /// <summary>
        /// Current_luck and Max_luck are independent ints; nothing here keeps current at or below
        /// max.
        /// </summary>
        public int Current_luck { get; set; }
        public int Max_luck { get; set; }
        public int Bag_material { get; set; }
        public int Num { get; set; }
        public int Num1 { get; set; }
        public int Resourcetype_1 { get; set; }
    }
}
