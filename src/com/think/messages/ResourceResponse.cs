/*
 * One resource entry with int Type, Icon and Num fields and a Resource string.
 */
namespace com.think.messages
{
    public class ResourceResponse : MessageBase
    {
        public int Icon { get; set; }
        public int Num { get; set; }
        public string Resource { get; set; }
        public int Type { get; set; }
    }
}
