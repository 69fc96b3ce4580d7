/*
 * Award entry with Award_id, IsChecked and a nested ResourceResponse as fields 1 to 3.
 */
namespace com.think.messages
{
    public class MorrowAwardResponse : MessageBase
    {
        public int Award_id { get; set; }
        public bool IsChecked { get; set; }
        public ResourceResponse Resource { get; set; }
    }
}
