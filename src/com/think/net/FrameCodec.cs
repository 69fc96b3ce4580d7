/*
 * Converts between Thrift messages and the framed byte layout described below; all three public
 * methods are static and keep no state. Encode serialises through an in-memory buffer and prepends
 * the header. Read pulls one header and body off a stream without decoding it, returning the type
 * byte and the raw body. Decode needs the message class passed in, so choosing the class from the
 * type byte is left to the caller.
 */
using System;
using System.IO;
using System.Threading;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport.Client;

namespace com.think.net
{
    /*
     * One frame on the wire, both ways: an int32 big-endian length of what follows, one type byte (the
     * requestType or responseType), then the message in Thrift binary (nothing when there is no message).
     */
    public static class FrameCodec
    {
        /// <summary>
        /// The cap Read puts on the length field, which counts the type byte plus the body: 16 MiB.
        /// </summary>
        public const int MAX_LENGTH = 16 * 1024 * 1024;

        /// <summary>
        /// Runs the async Thrift write synchronously and returns the whole frame, header included,
        /// ready to write to a stream.
        /// </summary>
        public static byte[] Encode(byte type, TBase message)
        {
            TMemoryBufferTransport transport = new TMemoryBufferTransport(new TConfiguration());
            // A null message leaves the buffer empty, giving a 5-byte frame whose length field is
            // 1.
            if (message != null)
            {
                message.WriteAsync(new TBinaryProtocol(transport), CancellationToken.None).GetAwaiter().GetResult();
            }
            byte[] body = transport.GetBuffer();
            // The length counts the type byte too: a 10-byte body gives length 11 and a 15-byte
            // frame.
            int length = body.Length + 1;
            byte[] frame = new byte[4 + length];
            // Big-endian, high byte first: length 300 (0x0000012C) is written as 00 00 01 2C.
            frame[0] = (byte)(length >> 24);
            frame[1] = (byte)(length >> 16);
            frame[2] = (byte)(length >> 8);
            frame[3] = (byte)length;
            frame[4] = type;
            Buffer.BlockCopy(body, 0, frame, 5, body.Length);
            return frame;
        }

        // Reads one frame; false when the stream ends before it.
        public static bool Read(Stream stream, out byte type, out byte[] body)
        {
            type = 0;
            body = null;
            byte[] head = new byte[5];
            // Only an end of stream before the first length byte counts as a clean end; a partly
            // read length throws instead.
            if (!ReadFully(stream, head, 4, true))
            {
                return false;
            }
            // If the top byte is 128 or more the result is negative, which the range check below
            // rejects.
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            // Length 0 is refused because it could not hold the type byte; a body of up to
            // MAX_LENGTH - 1 bytes is accepted.
            if (length < 1 || length > MAX_LENGTH)
            {
                throw new IOException("bad frame length " + length);
            }
            // The type byte lands in head[0] after the length has been taken from it; end of
            // stream here throws, since the header promised more.
            ReadFully(stream, head, 1, false);
            type = head[0];
            // Length 1 gives an empty body, which is what Encode writes for a null message.
            body = new byte[length - 1];
            ReadFully(stream, body, body.Length, false);
            return true;
        }

        /// <summary>
        /// messageClass needs a public parameterless constructor and must implement TBase, else
        /// creation or the cast throws; the read runs synchronously.
        /// </summary>
        public static TBase Decode(Type messageClass, byte[] body)
        {
            TBase message = (TBase)Activator.CreateInstance(messageClass);
            TMemoryBufferTransport transport = new TMemoryBufferTransport(body, new TConfiguration());
            message.ReadAsync(new TBinaryProtocol(transport), CancellationToken.None).GetAwaiter().GetResult();
            return message;
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than asked; a return of 0 or less is
        /// taken as end of stream, and atStart allows a false result only when nothing was read
        /// yet.
        /// </summary>
        private static bool ReadFully(Stream stream, byte[] buffer, int count, bool atStart)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    if (atStart && read == 0)
                    {
                        return false;
                    }
                    throw new EndOfStreamException("frame cut short");
                }
                read += n;
            }
            return true;
        }
    }
}
