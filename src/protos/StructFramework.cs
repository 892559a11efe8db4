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
}
