/*
 * One dungeon listing with ids, names, Money and Prestige ints, Number and Total_number counts,
 * and an Is_contain_oneself flag; every int defaults to 0.
 */
namespace com.think.messages
{
    public class PersonsDungeonResponse : MessageBase
    {
        public int Dungeon_id { get; set; }
        public int Dungeon_instance_id { get; set; }
        public string Dungeon_name { get; set; }
        public bool Is_contain_oneself { get; set; }
        public int Money { get; set; }
        public int Number { get; set; }
        public int Prestige { get; set; }
        public int Total_number { get; set; }
        public string User_name { get; set; }
    }
}
