/*
 * Pairs a received Thrift message with its one-byte response type; ToString supplies the debug log
 * text.
 */
using Thrift.Protocol;

namespace com.think.io
{
    public class ResponseWrapper
    {
        public byte responseType;
        public TBase response;

        public override string ToString()
        {
            return "response " + responseType + " " + response;
        }
    }
}
