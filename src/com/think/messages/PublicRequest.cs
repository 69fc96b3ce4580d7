/*
 * Generic request chosen by FunctionId, with named int and string parameters kept in two separate
 * dictionaries.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PublicRequest : MessageBase
    {
        public int FunctionId { get; set; }
        public Dictionary<string, int> IntParams { get; set; }
        public Dictionary<string, string> StringParams { get; set; }
    }
}
