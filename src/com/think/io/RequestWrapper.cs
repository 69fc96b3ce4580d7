/*
 * Pairs a Thrift request message with its one-byte frame type; ToString supplies the debug log
 * text.
 */
using Thrift.Protocol;

namespace com.think.io
{
    public class RequestWrapper
    {
        public byte requestType;
        public TBase request;

        public override string ToString()
        {
            return "request " + requestType + " " + request;
        }
    }
}
