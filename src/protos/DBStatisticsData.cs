/*
 * Serializes a fixed-layout struct to and from the protobuf wire format using Google.Protobuf's
 * coded streams. CalculateSize and WriteTo walk the eleven fields in field-number order under the
 * same presence tests. A field left at its default (zero, empty, CSMsgID.None, or a nested struct
 * whose size is zero) adds no bytes and is not written. ReadFrom loops over tags until the stream
 * or current limit ends, sends each known tag to its field and skips any other. Clear, CopyFrom
 * and ToString reset, copy and print the same fields.
 */
using Google.Protobuf;
using ProtoCSStruct;
using System;
using Google.Protobuf.Reflection;
using Google.Protobuf.WellKnownTypes;
namespace ProtoCSStruct
{
public partial struct DBStatisticsData: IStructMessage<DBStatisticsData>
{
    public const int SizeOf = 4672; 
    /// <summary>
    /// Shared by all instances of the struct and created once, when the type is initialized.
    /// </summary>
    public static StructMessageParser<DBStatisticsData> Parser = new StructMessageParser<DBStatisticsData>( );
    public int StructSizeof( )
    {
        return SizeOf;
    }

    //Prperties

    public ulong LastDailyTime;

    public FixedStructString16 Message;

    public RepeatedFixedStructString16_8 MessageList;

    public RepeatedDBIDValue_4 Daily;

    public RepeatedByte_16 Buffer;

    public DBStatWeekly Weekly;

    public RepeatedInt_8 LastPlayRoomInfo;

    public CSMsgID MsgId;

    public EmtpyStruct Emptydata;

    public TwoLevelData Data2;

    public DBItem Item;



    public string GetName()
    {
        return "DBStatisticsData";
    }
    /// <summary>
    /// Must stay in step with WriteTo: each test and tag here mirrors one there, so the total
    /// equals the bytes WriteTo emits. The leading 1 is the tag byte, since every field number here
    /// is below 16 and its tag fits in one varint byte.
    /// </summary>
    public int CalculateSize( ) {

        int size = 0;
        if ( LastDailyTime != 0 ) {
            // Example: LastDailyTime = 300 needs a 2-byte varint, so this adds 1 + 2 = 3.
            size += 1 + WireFormat.ComputeUInt64Size( LastDailyTime );
        }

        if ( Message.Length != 0 ) {
            var length = Message.CalculateSize( );
            // A length-delimited field costs the tag byte, the length prefix and the payload; a
            // 20-byte payload costs 1 + 1 + 20 = 22.
            size += 1 + length + WireFormat.ComputeLengthSize( length );
        }

        if ( MessageList.GetCount( ) != 0 )
        {
            // Repeated fields are handed their tag (26 = field 3, wire type 2) and return their
            // own total, which is added as is.
            size += MessageList.CalculateSize( 26 );
        }

        if ( Daily.GetCount( ) != 0 )
        {
            size += Daily.CalculateSize( 34 );
        }

        if ( Buffer.GetCount( ) != 0 )
        {
            size += Buffer.CalculateSize( 42 );
        }

        // A nested struct counts as present only when its encoded size is non-zero, so one whose
        // fields are all default is left out; the size is then computed again for the length
        // prefix.
        if ( Weekly.CalculateSize( ) != 0 ) {
            var length = Weekly.CalculateSize( );
            size += 1 + length + WireFormat.ComputeLengthSize( length );
        }

        if ( LastPlayRoomInfo.GetCount( ) != 0 )
        {
            size += LastPlayRoomInfo.CalculateSize( 58 );
        }

        if ( MsgId != CSMsgID.None) {
            // MsgId is written as a varint enum under tag 64 (field 8, wire type 0).
            size += 1 + WireFormat.ComputeEnumSize( ( int )MsgId );
        }

        if ( Emptydata.CalculateSize( ) != 0 ) {
            var length = Emptydata.CalculateSize( );
            size += 1 + length + WireFormat.ComputeLengthSize( length );
        }

        if ( Data2.CalculateSize( ) != 0 ) {
            var length = Data2.CalculateSize( );
            size += 1 + length + WireFormat.ComputeLengthSize( length );
        }

        if ( Item.CalculateSize( ) != 0 ) {
            var length = Item.CalculateSize( );
            size += 1 + length + WireFormat.ComputeLengthSize( length );
        }

        return size;
    }
    /// <summary>
    /// Sets the scalars back to 0 and CSMsgID.None, and has each string, repeated and nested field
    /// clear itself through its own Clear.
    /// </summary>
    public void Clear( )
    {
        if ( LastDailyTime != 0UL ) {
            LastDailyTime = 0UL;
        }

        Message.Clear( );
        
        MessageList.Clear( );

        Daily.Clear( );

        Buffer.Clear( );

        Weekly.Clear( );

        LastPlayRoomInfo.Clear( );

        if ( MsgId != CSMsgID.None ) {
            MsgId = CSMsgID.None;
        }

        Emptydata.Clear( );

        Data2.Clear( );

        Item.Clear( );
    }
    /// <summary>
    /// Copies field by field; other is passed by ref, so the large struct is not copied as an
    /// argument. Nested and repeated fields copy through their own CopyFrom rather than by
    /// assignment.
    /// </summary>
    public void CopyFrom( ref DBStatisticsData other ) {
        LastDailyTime = other.LastDailyTime;

        Message.CopyFrom(ref other.Message);
        
        MessageList.CopyFrom( ref other.MessageList );

        Daily.CopyFrom( ref other.Daily );

        Buffer.CopyFrom( ref other.Buffer );

        Weekly.CopyFrom(ref other.Weekly);

        LastPlayRoomInfo.CopyFrom( ref other.LastPlayRoomInfo );

        MsgId = other.MsgId;

        Emptydata.CopyFrom(ref other.Emptydata);

        Data2.CopyFrom(ref other.Data2);

        Item.CopyFrom(ref other.Item);
    }
	/// <summary>
	/// Writes fields in ascending field-number order. Each tag is (field number &lt;&lt; 3) | wire
	/// type, e.g. 8 = field 1 varint and 18 = field 2 length-delimited.
	/// </summary>
	public void WriteTo( CodedOutputStream output )
	{
        if ( LastDailyTime != 0UL ) {
            output.WriteTag( 8 );
            output.WriteUInt64( LastDailyTime );
        }

        if ( Message.Length != 0 ) {
            // Unlike the nested message fields below, no length is written here between the tag
            // and Message.WriteTo.
            output.WriteTag( 18 );

            Message.WriteTo( output );
        }

        if ( MessageList.GetCount( ) != 0 ) {
            MessageList.WriteTo( output, 26 );
        }

        if ( Daily.GetCount( ) != 0 ) {
            Daily.WriteTo( output, 34 );
        }

        if ( Buffer.GetCount( ) != 0 ) {
            Buffer.WriteTo( output, 42 );
        }

        if ( Weekly.CalculateSize( ) != 0 ) {
            // Tag, then length, then body: the length has to be known before the body is written,
            // so it is computed before Weekly.WriteTo.
            output.WriteTag( 50 );
            var length = Weekly.CalculateSize( );
            output.WriteLength( length );
            Weekly.WriteTo( output );
        }

        if ( LastPlayRoomInfo.GetCount( ) != 0 ) {
            LastPlayRoomInfo.WriteTo( output,58 );
        }

        if ( MsgId != CSMsgID.None ) {
            output.WriteTag( 64 );
            output.WriteEnum( ( int )MsgId );
        }

        if ( Emptydata.CalculateSize( ) != 0 ) {
            output.WriteTag( 74 );
            var length = Emptydata.CalculateSize( );
            output.WriteLength( length );
            Emptydata.WriteTo( output );
        }

        if ( Data2.CalculateSize( ) != 0 ) {
            output.WriteTag( 82 );
            var length = Data2.CalculateSize( );
            output.WriteLength( length );
            Data2.WriteTo( output );
        }

        if ( Item.CalculateSize( ) != 0 ) {
            output.WriteTag( 90 );
            var length = Item.CalculateSize( );
            output.WriteLength( length );
            Item.WriteTo( output );
        }

    }

    /// <summary>
    /// ReadTag returns 0 at the end of the input or at a limit pushed by a caller, and that ends
    /// the loop. Fields may arrive in any order, and a later occurrence of a scalar tag overwrites
    /// the earlier value.
    /// </summary>
    public void ReadFrom( CodedInputStream input )
    {
		uint tag;
        while((tag = input.ReadTag()) != 0 ) {
          switch( tag ) {
            case 8: {
            LastDailyTime = input.ReadUInt64( );

              continue;
            }
            case 18: {
                try {
                    // A failure in this string field is rethrown as
                    // InvalidProtocolBufferException, carrying the field name and the original
                    // message text. Daily, Buffer and the other fields below let their exceptions
                    // pass unwrapped.
                    Message.ReadFrom( input );
              } catch (Exception ex) {
                  var info = "proto message string field [DBStatisticsData.Message] parse error, " + ex.Message;

                  throw new InvalidProtocolBufferException( info );
                } 
              continue;
            }
            
            case 26: {
                try
                {
                    MessageList.ReadFrom( input, 26 );
                }
                catch (Exception ex)
                {
                    var info = "proto message string field [DBStatisticsData.MessageList] parse error, " + ex.Message;

                    throw new InvalidProtocolBufferException( info );
                }
                continue;
            }

            case 34: {
                Daily.ReadFrom( input, 34 );
                continue;
            }
                


            case 42: {
                Buffer.ReadFrom( input, 42 );
                continue;
            }
                

            case 50: {
                // Bounds the nested read to its declared length so that Weekly.ReadFrom's own tag
                // loop stops at the boundary. PopLimit has to run afterwards to restore the outer
                // limit for the remaining fields.
                int length = input.ReadLength( );
                int oldLimit = input.PushLimit( length );

                Weekly.ReadFrom( input );

                input.CheckReadEndOfStreamTag( );
                // Check that we've read exactly as much data as expected.
                if ( !input.ReachedLimit ) {
                    throw InvalidProtocolBufferException.TruncatedMessage( );
                }

                input.PopLimit( oldLimit );

              continue;
            }
            
            case 58: {
                LastPlayRoomInfo.ReadFrom( input, 58 );
                continue;
            }
                
            case 64: {
            // The int read is cast straight to CSMsgID, so a number with no named member is kept
            // as is.
            MsgId = ( CSMsgID)input.ReadEnum( );

              continue;
            }

            case 74: {
              // Same limit-bounded nested read as Weekly, here for field 9.
              int length = input.ReadLength( );
              int oldLimit = input.PushLimit( length );

              Emptydata.ReadFrom( input );

              input.CheckReadEndOfStreamTag( );
              // Check that we've read exactly as much data as expected.
              if ( !input.ReachedLimit ) {
                throw InvalidProtocolBufferException.TruncatedMessage( );
              }

              input.PopLimit( oldLimit );

              continue;
            }

            case 82: {
              int length = input.ReadLength( );
              int oldLimit = input.PushLimit( length );

              Data2.ReadFrom( input );

              input.CheckReadEndOfStreamTag( );
              // Check that we've read exactly as much data as expected.
              if ( !input.ReachedLimit ) {
                throw InvalidProtocolBufferException.TruncatedMessage( );
              }

              input.PopLimit( oldLimit );

              continue;
            }

            case 90: {
              int length = input.ReadLength( );
              int oldLimit = input.PushLimit( length );

              Item.ReadFrom( input );

              input.CheckReadEndOfStreamTag( );
              // Check that we've read exactly as much data as expected.
              if ( !input.ReachedLimit ) {
                throw InvalidProtocolBufferException.TruncatedMessage( );
              }

              input.PopLimit( oldLimit );

              continue;
            }
          }

          // Reached only when no case matched: the unknown field's value is skipped so that later
          // fields can still be read.
          input.SkipLastField( );
        }
    }

        /// <summary>
        /// Builds a brace-wrapped listing with one field per line, indented between Indent and
        /// Outdent. Message is quoted, and MsgId shows its name followed by its number in
        /// parentheses.
        /// </summary>
        public override string ToString()
        {
            MessageFormat msgFormat = new MessageFormat();

            msgFormat.WriteLine("{");

            msgFormat.Indent();

            msgFormat.WriteLine("LastDailyTime : " + LastDailyTime.ToString() + ",");

            msgFormat.WriteLine("Message : \"" + Message.ToString() + "\",");

            msgFormat.WriteLine("MessageList : " + MessageList.ToString() + ",");

            msgFormat.WriteLine("Daily : " + Daily.ToString() + ",");

            msgFormat.WriteLine("Buffer : " + Buffer.ToString() + ",");

            msgFormat.WriteLine("Weekly : " + Weekly.ToString());

            msgFormat.WriteLine("LastPlayRoomInfo : " + LastPlayRoomInfo.ToString() + ",");

            msgFormat.WriteLine("MsgId : " + MsgId.ToString() + "(" +  (int)MsgId + "),");

            msgFormat.WriteLine("Emptydata : "  + Emptydata.ToString());

            msgFormat.WriteLine("Data2 : "  + Data2.ToString());

            // The closing brace is appended to the last field's line rather than written on a line
            // of its own.
            msgFormat.WriteLine("Item : "  + Item.ToString() + " }");

            msgFormat.Outdent();

            return msgFormat.ToString();
        }
}
}
