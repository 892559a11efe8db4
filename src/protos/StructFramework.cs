/*
 * Sets a protobuf read/write contract for struct messages; the generic parser holds one struct and
 * reuses it, clearing and refilling it from bytes on each parse before exposing its text and name.
 */
using Google.Protobuf;
namespace ProtoCSStruct
{
    public interface IStructMessage
    {
        void ReadFrom( CodedInputStream input );
        void WriteTo( CodedOutputStream output );
        int CalculateSize( );
        void Clear();
        string GetName();
        string ToString();
    }
    public interface IStructMessageParser
    {
        void ParseFrom( byte[] data );

        string GetMessageString();

        string GetMessageName();

        IStructMessageParser Clone();
    }

    public interface IStructMessage<T> : IStructMessage
    {
        void CopyFrom( ref T other );
        int StructSizeof( );
    }

    public class StructMessageParser<T> : IStructMessageParser where T : struct, IStructMessage<T>
    {
        T message;

        public void ParseFrom( byte[] data )
        {
            // Clearing first stops fields absent from the new bytes from keeping values from an
            // earlier parse.
            message.Clear( );
            message.ReadFrom( new CodedInputStream( data ) );
        }

        public string GetMessageString( )
        {
            return message.ToString( );
        }

        public string GetMessageName( )
        {
            return message.GetName( );
        }

        public IStructMessageParser Clone( )
        {
            // Yields a new parser with a default message; parsed state is not carried over.
            return new StructMessageParser<T>( );
        }
    }
}
