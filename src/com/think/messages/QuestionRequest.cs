/*
 * Question request with a byte type, a question id and an answer id.
 */
namespace com.think.messages
{
    public class QuestionRequest : MessageBase
    {
        public byte QuestionType { get; set; }
        public int Question_id { get; set; }
        public int Answer_id { get; set; }
    }
}
