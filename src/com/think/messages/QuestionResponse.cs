/*
 * Question reply with an id, the content text and a list of Answer entries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class QuestionResponse : MessageBase
    {
        public int Question_id { get; set; }
        public string Question_content { get; set; }
        public List<Answer> AnswerList { get; set; }
    }
}
