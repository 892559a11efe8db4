/*
 * Exception raised for malformed or truncated wire data. It derives from IOException, so handlers
 * for IOException catch it too. The two factories supply shared messages for input that ends
 * inside a field and for a repeated field that overflows.
 */
using System.IO;

namespace ProtoCSStruct
{
    /// <summary>
    /// Thrown when a struct message is read from truncated or malformed data.
    /// </summary>
    public class InvalidProtocolBufferException : IOException
    {
        public InvalidProtocolBufferException(string message)
            : base(message)
        {
        }

        public static InvalidProtocolBufferException TruncatedMessage()
        {
            return new InvalidProtocolBufferException("While parsing a protocol message, the input ended unexpectedly in the middle of a field.");
        }

        public static InvalidProtocolBufferException MoreDataAvailable()
        {
            return new InvalidProtocolBufferException("The message holds more items than its repeated field can take.");
        }
    }
}
