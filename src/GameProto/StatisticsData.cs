/*
 * Serializes two protobuf messages: a statistics record with a timestamp, strings, a byte buffer,
 * repeated values, an enum and nested messages, and a smaller message with only a repeated int
 * list, which the first embeds as field 11. Both classes follow one contract. WriteTo and
 * CalculateSize must agree byte for byte. MergeFrom(CodedInputStream) reads what WriteTo writes.
 * MergeFrom(other) and CopyFrom combine in-memory instances, and Clone deep-copies through the
 * copy constructor. Parsing goes through the static Parser, which creates an empty instance and
 * fills it from the input stream.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Google.Protobuf.WellKnownTypes {

  /// <summary>
  /// Message with eleven fields, numbered 1 to 11. Scalars and the enum count as unset at their
  /// default (zero, empty, None) and are then left off the wire. Nested messages count as unset
  /// only while their reference is null.
  /// </summary>
  public sealed class DBStatisticsData : pb::IMessage<DBStatisticsData> {

    /// <summary>
    /// Shared parser whose factory returns a fresh empty instance, so every parse starts from
    /// default field values.
    /// </summary>
    private static readonly pb::MessageParser<DBStatisticsData> _parser = new pb::MessageParser<DBStatisticsData>(() => new DBStatisticsData());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DBStatisticsData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this type by position in the GameCsReflection file descriptor, so the index must
      // match where the message sits in that descriptor's type list.
      get { return global::Google.Protobuf.WellKnownTypes.GameCsReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBStatisticsData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBStatisticsData(DBStatisticsData other) : this() {
      // String and ByteString are immutable, so sharing them between copies is enough; repeated
      // fields are cloned so the two instances never share a list.
      lastDailyTime_ = other.lastDailyTime_;
      message_ = other.message_;
      messageList_ = other.messageList_.Clone();
      daily_ = other.daily_.Clone();
      buffer_ = other.buffer_;
      // A null sub-message stays null in the copy rather than becoming an empty instance, which
      // keeps Equals and WriteTo behaving the same for both.
      Weekly = other.weekly_ != null ? other.Weekly.Clone() : null;
      lastPlayRoomInfo_ = other.lastPlayRoomInfo_.Clone();
      msgId_ = other.msgId_;
      Emptydata = other.emptydata_ != null ? other.Emptydata.Clone() : null;
      Data2 = other.data2_ != null ? other.Data2.Clone() : null;
      Item = other.item_ != null ? other.Item.Clone() : null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBStatisticsData Clone() {
      return new DBStatisticsData(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void Clear() {
      // Each field is reset to the default that WriteTo treats as unset.
      lastDailyTime_ = 0UL;
      message_ = "";
      messageList_.Clear();
      daily_.Clear();
      buffer_ = pb::ByteString.Empty;
      // Existing sub-messages are emptied but not set to null, so after Clear they still count as
      // present and WriteTo still emits them as zero-length entries.
      if (weekly_ != null) weekly_.Clear();
      lastPlayRoomInfo_.Clear();
      msgId_ = global::Google.Protobuf.WellKnownTypes.CSMsgID.None;
      if (emptydata_ != null) emptydata_.Clear();
      if (data2_ != null) data2_.Clear();
      if (item_ != null) item_.Clear();
    }

    /// <summary>Field number for the "last_daily_time" field.</summary>
    public const int LastDailyTimeFieldNumber = 1;
    private ulong lastDailyTime_;

    /// <summary>Field number for the "message" field.</summary>
    public const int MessageFieldNumber = 2;
    private string message_ = "";

    /// <summary>Field number for the "message_list" field.</summary>
    public const int MessageListFieldNumber = 3;
    /// <summary>
    /// Tag 26 is field 3 shifted left by three bits, plus wire type 2 for length-delimited data;
    /// each string in the list is written with its own tag.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_messageList_codec
        = pb::FieldCodec.ForString(26);
    private readonly pbc::RepeatedField<string> messageList_ = new pbc::RepeatedField<string>();

    /// <summary>Field number for the "daily" field.</summary>
    public const int DailyFieldNumber = 4;
    /// <summary>
    /// Tag 34 is field 4 with wire type 2; each DBIDValue element is written as a separate
    /// length-prefixed message.
    /// </summary>
    private static readonly pb::FieldCodec<global::Google.Protobuf.WellKnownTypes.DBIDValue> _repeated_daily_codec
        = pb::FieldCodec.ForMessage(34, global::Google.Protobuf.WellKnownTypes.DBIDValue.Parser);
    private readonly pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.DBIDValue> daily_ = new pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.DBIDValue>();

    /// <summary>Field number for the "buffer" field.</summary>
    public const int BufferFieldNumber = 5;
    private pb::ByteString buffer_ = pb::ByteString.Empty;

    /// <summary>Field number for the "weekly" field.</summary>
    public const int WeeklyFieldNumber = 6;
    private global::Google.Protobuf.WellKnownTypes.DBStatWeekly weekly_;

    /// <summary>Field number for the "last_play_room_info" field.</summary>
    public const int LastPlayRoomInfoFieldNumber = 7;
    /// <summary>
    /// Tag 58 is field 7 with wire type 2, so the int list is written packed: one tag, one length,
    /// then all the varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_lastPlayRoomInfo_codec
        = pb::FieldCodec.ForInt32(58);
    private readonly pbc::RepeatedField<int> lastPlayRoomInfo_ = new pbc::RepeatedField<int>();

    /// <summary>Field number for the "msg_id" field.</summary>
    public const int MsgIdFieldNumber = 8;
    /// <summary>
    /// None is the default enum value; WriteTo, CalculateSize and GetHashCode all skip it.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.CSMsgID msgId_ = global::Google.Protobuf.WellKnownTypes.CSMsgID.None;

    /// <summary>Field number for the "emptydata" field.</summary>
    public const int EmptydataFieldNumber = 9;
    private global::Google.Protobuf.WellKnownTypes.EmtpyStruct emptydata_;

    /// <summary>Field number for the "data2" field.</summary>
    public const int Data2FieldNumber = 10;
    private global::Google.Protobuf.WellKnownTypes.TwoLevelData data2_;

    /// <summary>Field number for the "item" field.</summary>
    public const int ItemFieldNumber = 11;
    private global::Google.Protobuf.WellKnownTypes.DBItem item_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public ulong LastDailyTime {
      get { return lastDailyTime_; }
      set {
        lastDailyTime_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Message {
      get { return message_; }
      set {
        // A null string is refused here; an empty string stands for unset.
        message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> MessageList {
      // Repeated fields have no setter; callers change the list in place, which keeps the readonly
      // instance the codecs work on.
      get { return messageList_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<global::Google.Protobuf.WellKnownTypes.DBIDValue> Daily {
      get { return daily_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pb::ByteString Buffer {
      get { return buffer_; }
      set {
        buffer_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.DBStatWeekly Weekly {
      get { return weekly_; }
      set {
        // Unlike Message and Buffer, nested message setters accept null, which marks the field as
        // absent.
        weekly_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> LastPlayRoomInfo {
      get { return lastPlayRoomInfo_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.CSMsgID MsgId {
      get { return msgId_; }
      set {
        msgId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.EmtpyStruct Emptydata {
      get { return emptydata_; }
      set {
        emptydata_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.TwoLevelData Data2 {
      get { return data2_; }
      set {
        data2_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::Google.Protobuf.WellKnownTypes.DBItem Item {
      get { return item_; }
      set {
        item_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DBStatisticsData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DBStatisticsData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (LastDailyTime != other.LastDailyTime) return false;
      // String inequality is ordinal, so a difference in case or culture makes the records
      // unequal.
      if (Message != other.Message) return false;
      if(!messageList_.Equals(other.messageList_)) return false;
      if(!daily_.Equals(other.daily_)) return false;
      // ByteString overloads the operator to compare contents, not references.
      if (Buffer != other.Buffer) return false;
      // object.Equals treats two nulls as equal and a null against a non-null as unequal before
      // calling the nested Equals.
      if (!object.Equals(Weekly, other.Weekly)) return false;
      if(!lastPlayRoomInfo_.Equals(other.lastPlayRoomInfo_)) return false;
      if (MsgId != other.MsgId) return false;
      if (!object.Equals(Emptydata, other.Emptydata)) return false;
      if (!object.Equals(Data2, other.Data2)) return false;
      if (!object.Equals(Item, other.Item)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in only the fields that hold non-default values, so two equal
      // messages, which must share defaults, get the same hash.
      int hash = 1;
      if (LastDailyTime != 0UL) hash ^= LastDailyTime.GetHashCode();
      if (Message.Length != 0) hash ^= Message.GetHashCode();
      hash ^= messageList_.GetHashCode();
      hash ^= daily_.GetHashCode();
      if (Buffer.Length != 0) hash ^= Buffer.GetHashCode();
      if (weekly_ != null) hash ^= Weekly.GetHashCode();
      hash ^= lastPlayRoomInfo_.GetHashCode();
      if (MsgId != global::Google.Protobuf.WellKnownTypes.CSMsgID.None) hash ^= MsgId.GetHashCode();
      if (emptydata_ != null) hash ^= Emptydata.GetHashCode();
      if (data2_ != null) hash ^= Data2.GetHashCode();
      if (item_ != null) hash ^= Item.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Default-valued scalars are left out entirely; a reader that sees no tag 8 keeps
      // LastDailyTime at 0, which gives the same result.
      if (LastDailyTime != 0UL) {
        // Tag 8 is field 1 with wire type 0 (varint); every tag in this class is below 128 and so
        // fits in one byte.
        output.WriteRawTag(8);
        output.WriteUInt64(LastDailyTime);
      }
      if (Message.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Message);
      }
      // Empty repeated fields write nothing; fields go out in ascending field-number order.
      messageList_.WriteTo(output, _repeated_messageList_codec);
      daily_.WriteTo(output, _repeated_daily_codec);
      if (Buffer.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(Buffer);
      }
      if (weekly_ != null) {
        output.WriteRawTag(50);
        output.WriteMessage(Weekly);
      }
      lastPlayRoomInfo_.WriteTo(output, _repeated_lastPlayRoomInfo_codec);
      if (MsgId != global::Google.Protobuf.WellKnownTypes.CSMsgID.None) {
        output.WriteRawTag(64);
        // The enum is written as its underlying int, so values this code does not name still
        // serialize unchanged.
        output.WriteEnum((int) MsgId);
      }
      if (emptydata_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(Emptydata);
      }
      if (data2_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(Data2);
      }
      if (item_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(Item);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (LastDailyTime != 0UL) {
        // One byte for the tag plus the varint length, e.g. LastDailyTime = 300 needs two varint
        // bytes, giving 3; this must match what WriteTo emits for the same field.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(LastDailyTime);
      }
      if (Message.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      // The codec's tag decides whether the size covers per-element tags or one packed block, so
      // these calls must use the same codec instances as WriteTo.
      size += messageList_.CalculateSize(_repeated_messageList_codec);
      size += daily_.CalculateSize(_repeated_daily_codec);
      if (Buffer.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Buffer);
      }
      if (weekly_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Weekly);
      }
      size += lastPlayRoomInfo_.CalculateSize(_repeated_lastPlayRoomInfo_codec);
      if (MsgId != global::Google.Protobuf.WellKnownTypes.CSMsgID.None) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) MsgId);
      }
      if (emptydata_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Emptydata);
      }
      if (data2_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Data2);
      }
      if (item_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Item);
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DBStatisticsData other) {
      if (other == null) {
        return;
      }
      // Scalars are copied only when other holds a non-default value, so a merge can never reset a
      // field here back to 0, "" or None.
      if (other.LastDailyTime != 0UL) {
        LastDailyTime = other.LastDailyTime;
      }
      if (other.Message.Length != 0) {
        Message = other.Message;
      }
      // Repeated fields are appended, not replaced, e.g. merging ["b"] into ["a"] yields
      // ["a","b"].
      messageList_.Add(other.messageList_);
      daily_.Add(other.daily_);
      if (other.Buffer.Length != 0) {
        Buffer = other.Buffer;
      }
      if (other.weekly_ != null) {
        // The target sub-message is created on demand and then merged field by field, so values
        // already set in it survive unless other overrides them.
        if (weekly_ == null) {
          Weekly = new global::Google.Protobuf.WellKnownTypes.DBStatWeekly();
        }
        Weekly.MergeFrom(other.Weekly);
      }
      lastPlayRoomInfo_.Add(other.lastPlayRoomInfo_);
      if (other.MsgId != global::Google.Protobuf.WellKnownTypes.CSMsgID.None) {
        MsgId = other.MsgId;
      }
      if (other.emptydata_ != null) {
        if (emptydata_ == null) {
          Emptydata = new global::Google.Protobuf.WellKnownTypes.EmtpyStruct();
        }
        Emptydata.MergeFrom(other.Emptydata);
      }
      if (other.data2_ != null) {
        if (data2_ == null) {
          Data2 = new global::Google.Protobuf.WellKnownTypes.TwoLevelData();
        }
        Data2.MergeFrom(other.Data2);
      }
      if (other.item_ != null) {
        if (item_ == null) {
          Item = new global::Google.Protobuf.WellKnownTypes.DBItem();
        }
        Item.MergeFrom(other.Item);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the stream or the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognized tags are skipped and discarded, so fields this class does not declare
            // are lost when the message is re-serialized.
            input.SkipLastField();
            break;
          case 8: {
            LastDailyTime = input.ReadUInt64();
            break;
          }
          case 18: {
            Message = input.ReadString();
            break;
          }
          case 26: {
            messageList_.AddEntriesFrom(input, _repeated_messageList_codec);
            break;
          }
          case 34: {
            daily_.AddEntriesFrom(input, _repeated_daily_codec);
            break;
          }
          case 42: {
            Buffer = input.ReadBytes();
            break;
          }
          case 50: {
            // A repeated occurrence of a message field merges into the existing instance instead
            // of replacing it, as the protobuf format requires.
            if (weekly_ == null) {
              Weekly = new global::Google.Protobuf.WellKnownTypes.DBStatWeekly();
            }
            input.ReadMessage(Weekly);
            break;
          }
          // Tag 58 is the packed form and 56 (field 7, wire type 0) the single-varint form; both
          // are accepted, so input written either way parses into the same list.
          case 58:
          case 56: {
            lastPlayRoomInfo_.AddEntriesFrom(input, _repeated_lastPlayRoomInfo_codec);
            break;
          }
          case 64: {
            // The raw int is cast without a range check, so unknown enum numbers are kept as they
            // are.
            msgId_ = (global::Google.Protobuf.WellKnownTypes.CSMsgID) input.ReadEnum();
            break;
          }
          case 74: {
            if (emptydata_ == null) {
              Emptydata = new global::Google.Protobuf.WellKnownTypes.EmtpyStruct();
            }
            input.ReadMessage(Emptydata);
            break;
          }
          case 82: {
            if (data2_ == null) {
              Data2 = new global::Google.Protobuf.WellKnownTypes.TwoLevelData();
            }
            input.ReadMessage(Data2);
            break;
          }
          case 90: {
            if (item_ == null) {
              Item = new global::Google.Protobuf.WellKnownTypes.DBItem();
            }
            input.ReadMessage(Item);
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void CopyFrom(DBStatisticsData other) {
      if (other == null) {
        return;
      }
      // Clearing first makes the result match other, except that sub-messages present here but
      // null in other stay as empty instances. A null other returns before Clear and leaves this
      // instance unchanged.
      Clear();
      MergeFrom(other);
    }
  }

  /// <summary>
  /// Message with a single repeated int32 field, numbered 1; DBStatisticsData holds it as its Item
  /// field.
  /// </summary>
  public sealed class DBItem : pb::IMessage<DBItem> {
    private static readonly pb::MessageParser<DBItem> _parser = new pb::MessageParser<DBItem>(() => new DBItem());
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<DBItem> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::Google.Protobuf.WellKnownTypes.GameCsReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBItem() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBItem(DBItem other) : this() {
      // Cloning the list means changes to either instance's Idarray never show up in the other.
      idarray_ = other.idarray_.Clone();
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DBItem Clone() {
      return new DBItem(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void Clear() {
      idarray_.Clear();
    }

    /// <summary>Field number for the "idarray" field.</summary>
    public const int IdarrayFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2, so the list is written packed, as one length-prefixed
    /// block of varints.
    /// </summary>
    private static readonly pb::FieldCodec<int> _repeated_idarray_codec
        = pb::FieldCodec.ForInt32(10);
    private readonly pbc::RepeatedField<int> idarray_ = new pbc::RepeatedField<int>();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<int> Idarray {
      get { return idarray_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as DBItem);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(DBItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!idarray_.Equals(other.idarray_)) return false;
      return true;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // An empty list still adds its own hash to the starting value of 1.
      hash ^= idarray_.GetHashCode();
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes no bytes at all, so a message with no ids serializes to zero length.
      idarray_.WriteTo(output, _repeated_idarray_codec);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      size += idarray_.CalculateSize(_repeated_idarray_codec);
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(DBItem other) {
      if (other == null) {
        return;
      }
      // Appends other's ids after the existing ones; duplicates are kept, e.g. [1,2] merged with
      // [2] yields [1,2,2].
      idarray_.Add(other.idarray_);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            input.SkipLastField();
            break;
          // Accepts the packed form (tag 10) and the single-varint form (tag 8) of field 1.
          case 10:
          case 8: {
            idarray_.AddEntriesFrom(input, _repeated_idarray_codec);
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void CopyFrom(DBItem other) {
      if (other == null) {
        return;
      }
      // Clear followed by MergeFrom replaces the list with a copy of other's ids.
      Clear();
      MergeFrom(other);
    }
  }
}
