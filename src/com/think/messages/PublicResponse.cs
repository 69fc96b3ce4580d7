/*
 * Generic reply that mirrors PublicRequest, returning named ints and strings in IntMap and
 * StringMap.
 */
using System.Collections.Generic;

namespace com.think.messages
{
    public class PublicResponse : MessageBase
    {
        public int FunctionId { get; set; }
        public Dictionary<string, int> IntMap { get; set; }
        public Dictionary<string, string> StringMap { get; set; }
    }
}
