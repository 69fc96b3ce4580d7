/*
 * One store entry with an id, a name, icons, Num and Transaction, plus Exchangetype, Exchangeprice
 * and Exchangediscount ints whose units the class does not fix.
 */
namespace com.think.messages
{
    public class PrivateStoreResponse : MessageBase
    {
        public int Exchangediscount { get; set; }
        public int Exchangeprice { get; set; }
        public int Exchangetype { get; set; }
        public int Godsicon { get; set; }
        public int Icon { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int Num { get; set; }
        public int Transaction { get; set; }
    }
}
