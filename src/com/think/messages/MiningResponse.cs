/*
 * Mine entry of nine fields in declaration order: three strings (Name, Owner_name and Signals) and
 * six I32 values.
 */
namespace com.think.messages
{
    public class MiningResponse : MessageBase
    {
        public int Base_money { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int Owner_id { get; set; }
        public string Owner_name { get; set; }
        public int Prob { get; set; }
        public int Quality { get; set; }
        public int Remain { get; set; }
        public string Signals { get; set; }
    }
}
