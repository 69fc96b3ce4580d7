/*
 * Request with ReqType and SoldierType sent as bytes, and Skill_id, Cell_x and Cell_y as I32
 * fields.
 */
namespace com.think.messages
{
    public class GVGFightRequest : MessageBase
    {
        public byte ReqType { get; set; }
        public int Skill_id { get; set; }
        public byte SoldierType { get; set; }
        public int Cell_x { get; set; }
        public int Cell_y { get; set; }
    }
}
