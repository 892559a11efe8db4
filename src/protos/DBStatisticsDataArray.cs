/*
 * Two more fixed-layout protobuf structs follow the same size, write and read pattern as
 * DBStatisticsData, each holding a single repeated field under tag 10 (field 1, length-delimited).
 * DBStatisticsDataArray carries a list of DBStatisticsData entries. DBItem carries the id list
 * that DBStatisticsData embeds as its Item field under tag 90. Both skip the field when its count
 * is zero, so an empty struct has size 0 and writes nothing.
 */
using Google.Protobuf;
using ProtoCSStruct;
using System.Collections.Generic;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
namespace ProtoCSStruct
{
public partial struct DBStatisticsDataArray: IStructMessage<DBStatisticsDataArray>
{
    public const int SizeOf = 467208; 
    public static StructMessageParser<DBStatisticsDataArray> Parser = new StructMessageParser<DBStatisticsDataArray>( );
    public int StructSizeof( )
    {
        return SizeOf;
    }

    //Prperties

    public RepeatedDBStatisticsData_100 List;



    public string GetName()
    {
        return "DBStatisticsDataArray";
    }
    public int CalculateSize( ) {

        int size = 0;
        if ( List.GetCount( ) != 0 )
        {
            // The same tag 10 is passed to WriteTo and ReadFrom below, which keeps the computed
            // size in step with the bytes written.
            size += List.CalculateSize( 10 );
        }
        return size;
    }
    public void Clear( )
    {
        List.Clear( );
    }
    public void CopyFrom( ref DBStatisticsDataArray other ) {
        List.CopyFrom( ref other.List );
    }
	public void WriteTo( CodedOutputStream output )
	{
        if ( List.GetCount( ) != 0 ) {
            List.WriteTo( output, 10 );
        }

    }

    public void ReadFrom( CodedInputStream input )
    {
		uint tag;
        // Stops at the end of the input; any tag other than 10 falls through to SkipLastField.
        while((tag = input.ReadTag()) != 0 ) {
          switch( tag ) {
            case 10: {

                List.ReadFrom( input, 10 );

                continue;
            }
          }

          input.SkipLastField( );
        }
    }

        public override string ToString()
        {
            MessageFormat msgFormat = new MessageFormat();

            msgFormat.WriteLine("{");

            msgFormat.Indent();

            msgFormat.WriteLine("List : " + List.ToString() + " }");

            msgFormat.Outdent();

            return msgFormat.ToString();
        }
}
public partial struct DBItem: IStructMessage<DBItem>
{
    public const int SizeOf = 4104; 
    public static StructMessageParser<DBItem> Parser = new StructMessageParser<DBItem>( );
    public int StructSizeof( )
    {
        return SizeOf;
    }

    public string GetName()
    {
        return "DBItem";
    }
    //Prperties

    public RepeatedInt_1024 Idarray;

    public int CalculateSize( ) {

        int size = 0;
        if ( Idarray.GetCount( ) != 0 )
        {
            size += Idarray.CalculateSize( 10 );
        }
        return size;
    }
    public void Clear( )
    {
        Idarray.Clear( );
    }
    public void CopyFrom( ref DBItem other ) {
        Idarray.CopyFrom( ref other.Idarray );
    }
	public void WriteTo( CodedOutputStream output )
	{
        if ( Idarray.GetCount( ) != 0 ) {
            Idarray.WriteTo( output, 10 );
        }

    }

    /// <summary>
    /// When DBStatisticsData.ReadFrom calls this, it has pushed a limit first, so ReadTag returns 0
    /// at the end of the Item payload and the loop ends there.
    /// </summary>
    public void ReadFrom( CodedInputStream input )
    {
		uint tag;
        while((tag = input.ReadTag()) != 0 ) {
          switch( tag ) {
            case 10: {

                Idarray.ReadFrom( input, 10 );

                continue;
            }
          }

          input.SkipLastField( );
        }
    }

        public override string ToString()
        {
            MessageFormat msgFormat = new MessageFormat();

            msgFormat.WriteLine("{");

            msgFormat.Indent();

            // As in the other structs, the closing brace ends the field's line.
            msgFormat.WriteLine("Idarray : " + Idarray.ToString() + " }");

            msgFormat.Outdent();

            return msgFormat.ToString();
        }
}
}
