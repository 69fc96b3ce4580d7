/*
 * Message mapping byte attribute ids to int values for a single general id.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class UpdateGeneralPropertyResponse : MessageBase
    {
        public Dictionary<byte, int> AttributeMap { get; set; }
        public int General_id { get; set; }
    }
}
