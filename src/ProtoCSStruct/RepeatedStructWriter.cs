/*
 * Generates the C# source of an unsafe, fixed-capacity struct that stores one repeated protobuf
 * field inline. The struct holds a Count and a fixed byte Buffer sized for MaxCount elements. Its
 * methods cover indexed access, adding, copying, removing, clearing, size calculation, writing,
 * reading and ToString. Write fills the placeholder table from the field once, emits the struct
 * header, then calls each WriteFun_ method in a fixed order, and each appends method text through
 * the FileWriter, which replaces $Name$ placeholders from the table. Bool, bytes, enum and the 32-
 * and 64-bit integer types take a packed path (one tag, one length, raw values), while string and
 * message elements get a tag each.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace ProtoCSStruct
{
    public class RepeatedStructWriter
    {
        /// <summary>
        /// Placeholder table shared by every WriteFun_ method. InitVars fills it with
        /// Dictionary.Add, which throws ArgumentException on a repeated key, so each writer
        /// instance can generate one struct.
        /// </summary>
        Dictionary<string, string> vars = new Dictionary<string, string>();
        /// <summary>
        /// Maps the four placeholders to the element type name, the generated struct's name, its
        /// capacity and its buffer byte size. The buffer size has to cover the capacity times the
        /// element size, because Get reinterprets Buffer as an element array.
        /// </summary>
        void InitVars(ProtoMessageField field)
        {
            vars.Add("$TypeName$", field.GetFiledTypeNameInCSharp());
            vars.Add("$StructName$", field.RepeatedFiledTypeNameInCSharp);
            vars.Add("$RepeatedCount$", field.RepeatedCount.ToString());
            vars.Add("$RepeatedFiledBuffSize$", field.RepeatedFiledBuffSize.ToString());
        }

        public void Write(ProtoMessageField field, FileWriter fw)
        {
            // Must run before any line is emitted, since every line written with vars relies on
            // these placeholders being present.
            InitVars(field);

            fw.Write(vars, @"unsafe public struct $StructName$","{");
            // Indent nests every member emitted below inside the struct braces; the matching
            // Outdent comes before the closing brace.
            fw.Indent();
            // Count is the number of live elements and bounds every access; slots at or beyond
            // Count keep whatever bytes they last held.
            fw.Write(vars, @"const int BuffSize = $RepeatedFiledBuffSize$;",
                           @"public const int MaxCount = $RepeatedCount$;",
                           @"public int Count;",
                           @"public fixed byte Buffer[BuffSize];");
            // The call order here is the member order in the generated struct. CalculateDataSize
            // is emitted by WriteFun_CalculateSize, so WriteTo's call to it resolves within the
            // same struct.
            WriteFun_GetCount(fw);
            WriteFun_GetMaxCount(fw);
            WriteFun_Get(fw);
            WriteFun_Contains(field, fw);
            WriteFun_Add(field, fw);
            WriteFun_CopyFrom(field, fw);
            WriteFun_Remove(fw);
            WriteFun_RemoveAt(fw);
            WriteFun_RemoveAll(fw);
            WriteFun_Clear(fw);
            WriteFun_CalculateSize(field, fw);
            WriteFun_WriteTo(field, fw);
            WriteFun_ReadFrom(field, fw);
            WriteFun_ToString(field, fw);
            fw.Outdent();
            fw.Write(@"}");
            fw.Write(@"");
        }

        void WriteFun_GetCount(FileWriter fw)
        {            
            fw.Write(@"public int GetCount()", "{",
                     @"  return Count;", @"}");            
        }

        void WriteFun_IsEmpty(FileWriter fw)
        {
            fw.Write(@"public bool IsEmpty()", "{",
                     @"  return Count == 0;", "}", "");
        }

        void WriteFun_GetMaxCount(FileWriter fw)
        {
            fw.Write(@"public int GetMaxCount()", "{",
                     @"  return MaxCount;", @"}");
        }

        void WriteFun_Get(FileWriter fw)
        {
            // Get checks 0 <= index < Count, then pins Buffer and reinterprets it as an element
            // array, returning a ref into the slot so callers modify elements in place without
            // copying them out.
            fw.Write(vars, @"public ref $TypeName$ Get(int index)", "{",
                     @"  if (index < 0 || index >= Count)", "  {",
                     @"    string message = string.Format(""class $StructName$ index{0} count{1}"", index, Count);",
                     @"    throw new ArgumentOutOfRangeException(message);", "  }",
                     @"  fixed (byte* pb = Buffer)", "  {",
                     @"    $TypeName$* pbs = ($TypeName$*)pb;",
                     @"    return ref pbs[index];", "  }", "}");

            // The indexer repeats Get's body inline, with the same range check and ref return.
            fw.Write(vars, @"public ref $TypeName$ this[int index]", "{",
                     @"  get", "  {",
                     @"    if (index < 0 || index >= Count)", "    {",
                     @"      string message = string.Format(""class $StructName$ index{0} count{1}"", index, Count);",
                     @"      throw new ArgumentOutOfRangeException(message);", "    }",
                     @"    fixed (byte* pb = Buffer)", "    {",
                     @"      $TypeName$* pbs = ($TypeName$*)pb;",
                     @"      return ref pbs[index];", "    }", "  }", "}");
        }


        void WriteFun_Contains(ProtoMessageField field, FileWriter fw)
        {
            // Contains is emitted only for these seven scalar types; for any other element type
            // the generated struct has no Contains.
            bool nativeFiled = field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            if (!nativeFiled) return;
            // Linear scan of the live slots using ==, returning on the first match; slots past
            // Count are never examined.
            fw.Write(vars, @"public bool Contains($TypeName$ item)", "{",
                           @"  fixed (byte* pb = Buffer)", "  {", 
                           @"    $TypeName$* pbs = ($TypeName$*)pb;",
                           @"    for (int i = 0; i < Count; i++)", "    {",
                           @"      if (pbs[i] == item)", "      {",
                           @"        return true;",
                           @"      }", "    }", "  }", "  return false;", "}");
        }

        void WriteFun_Add(ProtoMessageField field, FileWriter fw)
        {
            bool nativeFiled =  field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            // Both overloads check capacity first. Get(Count++) passes the old Count as the index,
            // but Count is already incremented when Get runs, so Get's index < Count check passes:
            // with Count 2, Get(2) runs with Count 3 and returns the third slot.
            if (nativeFiled)
            {
                fw.Write(vars, @"public void Add(ref $TypeName$ item)", "{",
                               @"  if (Count >= MaxCount)", "  {",
                               @"    string message = string.Format(""class $StructName$ count{0}"", Count);",
                               @"    throw new ArgumentOutOfRangeException(message);", "  }",
                               @"  ref $TypeName$ my = ref Get(Count++);",
                               @"  my = item;", "}");
                fw.Write(vars, @"public void Add($TypeName$ item)", "{",
                               @"  if (Count >= MaxCount)", "  {",
                               @"    string message = string.Format(""class $StructName$ count{0}"", Count);",
                               @"    throw new ArgumentOutOfRangeException(message);", "  }",
                               @"  ref $TypeName$ my = ref Get(Count++);",
                               @"  my = item;", "}");
            }
            else
            {
                fw.Write(vars, @"public void Add(ref $TypeName$ item)", "{",
                               @"  if (Count >= MaxCount)", "  {",
                               @"    string message = string.Format(""class $StructName$ count{0}"", Count);",
                               @"    throw new ArgumentOutOfRangeException(message);", "  }",
                               @"  ref $TypeName$ my = ref Get(Count++);",
                               @"  my = item;", "}");
                // The by-value overload receives a copy of the element struct and copies it again
                // into the slot; the emitted comment points callers to the ref overload instead.
                fw.Write(vars, @"//low performance call, not recommend!!!");
                fw.Write(vars, @"public void Add($TypeName$ item)", "{",
                               @"  if (Count >= MaxCount)", "  {",
                               @"    string message = string.Format(""class $StructName$ count{0}"", Count);",
                               @"    throw new ArgumentOutOfRangeException(message);", "  }",
                               @"  ref $TypeName$ my = ref Get(Count++);",
                               @"  my = item;", "}");
                // String element structs also get an Add(string) that fills the new slot through
                // SetString rather than by struct assignment.
                if(field.FieldType == FieldType.String)
                {
                    fw.Write(vars, @"public void Add(string item)", "{",
                                   @"  if (Count >= MaxCount)", "  {",
                                   @"    string message = string.Format(""class $StructName$ count{0}"", Count);",
                                   @"    throw new ArgumentOutOfRangeException(message);", "  }",
                                   @"  ref $TypeName$ my = ref Get(Count++);",
                                   @"  my.SetString(item);", "}");
                }
            }

        }

        void WriteFun_CopyFrom(ProtoMessageField field, FileWriter fw)
        {
            bool nativeFiled = field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            // Count is copied first so the indexer's range check accepts indices up to
            // other.Count. Scalars are assigned directly, while element structs copy through their
            // own CopyFrom.
            if (nativeFiled)
            {
                fw.Write(vars, @"public void CopyFrom(ref $StructName$ other)", "{",
                                @"  Count = other.Count;",
                                @"  for(int i = 0; i < Count; i++)","  {",
                                @"    this[i] = other[i];", "  }", "}");
            }
            else
            {
                fw.Write(vars, @"public void CopyFrom(ref $StructName$ other)", "{",
                                @"  Count = other.Count;",
                                @"  for(int i = 0; i < Count; i++)","  {",
                                @"    this[i].CopyFrom(ref other[i]);", "  }", "}");
            }



        }

        void WriteFun_Remove(FileWriter fw)
        {
            // Remove matches by address, not by value. It removes item only when the ref points
            // into this struct's own Buffer, such as one obtained from Get; an equal copy held
            // elsewhere matches no slot, and nothing changes. On a match, later slots shift down
            // one and Count drops by one.
            fw.Write(vars, @"public void Remove(ref $TypeName$ item)", "{",
                           @"  fixed ($TypeName$* p = &item)","  {",
                           @"    fixed (byte* pb = Buffer)", "    {",
                           @"      $TypeName$* pbs = ($TypeName$*)pb;",
                           "      for (int i = 0; i < Count; i++)\n", "      {",
                           @"        if(p == pbs + i)","        {",
                           @"          Count--;",
                           @"          for(; i < Count; i++ )","          {",
                           @"            pbs[i] = pbs[i + 1];", "          }",
                           @"          return;", "        }", "      }", "    }",
                           "  }", "}");
        }

        void WriteFun_RemoveAt(FileWriter fw)
        {
            // After the range check, Count drops first so the shift loop stops one slot early.
            // With Count 4 and RemoveAt(1), Count becomes 3, slot 1 takes slot 2 and slot 2 takes
            // slot 3. Slot 3 keeps its old bytes but now lies past Count.
            fw.Write(vars, @"public void RemoveAt(int index)", "{",                           
                           @"  if (index < 0 || index >= Count)", "  {",
                           @"    string message = string.Format(""class $StructName$ index{0} count{1}"", index, Count);",
                           @"    throw new ArgumentOutOfRangeException(message);", "  }",
                           @"  fixed (byte* pb = Buffer)", "  {",
                           @"    $TypeName$* pbs = ($TypeName$*)pb;",
                           @"    Count--;",
                           @"    for (int i = index; i < Count; i++)", "    {",
                           @"      pbs[i] = pbs[i + 1];", "    }", "    return;", "  }", "}");
        }

        void WriteFun_RemoveAll(FileWriter fw)
        {
            // RemoveAll and Clear both only reset Count, and element bytes stay in Buffer. This is
            // why the message ReadFrom clears a slot before reading into it.
            fw.Write(@"public void RemoveAll()", "{",
                           @"  Count = 0;", "}");
        }

        void WriteFun_Clear(FileWriter fw)
        {
            fw.Write(@"public void Clear()", "{",
                @"  if (Count != 0)", "  {", @"    Count = 0;", "  }", "}");
        }

        void WriteFun_CalculateSize(ProtoMessageField field, FileWriter fw)
        {
            // An empty field contributes nothing, not even a tag. Indent applies to the body lines
            // emitted next, and each branch emits the closing brace after Outdent.
            fw.Write(@"public int CalculateSize(uint tag)", "{",
                     @"  if(Count == 0)", "  {",
                     @"    return 0;", @"  }");
            fw.Indent();
            bool nativeFiled = field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            if (nativeFiled) 
            {
                // The chosen snippet is spliced into the per-element loop of CalculateDataSize, so
                // it must end in a semicolon. Bytes counts one byte per element, matching the
                // single raw byte WriteTo writes for it.
                string getDataSize = "";
                if (field.FieldType == FieldType.Bool)
                {
                    getDataSize = "WireFormat.ComputeBoolSize(pbs[i]);";
                }
                if (field.FieldType == FieldType.Bytes)
                {
                    getDataSize = "1;";
                }
                if (field.FieldType == FieldType.Enum)
                {
                    getDataSize = "WireFormat.ComputeEnumSize((int)pbs[i]);";
                }
                if (field.FieldType== FieldType.Int32)
                {
                    getDataSize = "WireFormat.ComputeInt32Size(pbs[i]);";
                }
                if (field.FieldType == FieldType.UInt32)
                {
                    getDataSize = "WireFormat.ComputeUInt32Size(pbs[i]);";
                }
                if (field.FieldType == FieldType.Int64)
                {
                    getDataSize = "WireFormat.ComputeInt64Size(pbs[i]);";
                }
                if (field.FieldType == FieldType.UInt64)
                {
                    getDataSize = "WireFormat.ComputeUInt64Size(pbs[i]);";
                }
                // Packed size is tag + length prefix + payload. For three Int32 values 1, 2 and
                // 300 with a one-byte tag, the payload is 1 + 1 + 2 = 4 bytes (300 needs two
                // varint bytes). The length prefix for 4 is 1 byte, so CalculateSize returns 6.
                fw.Write(vars, @"int datasize = CalculateDataSize();",
                               @"return WireFormat.ComputeLengthSize(datasize) +",
                               @"  WireFormat.ComputeTagSize(tag) +",
                               @"  datasize;");
                fw.Outdent();
                fw.Write(@"}");
                fw.Write(@"");
                // CalculateDataSize is emitted as its own public method after CalculateSize's
                // closing brace, because WriteTo needs the payload length alone for its length
                // prefix.
                fw.Write(vars, @"public int CalculateDataSize()", "{",
                               @"  if(Count == 0)", "  {", @"    return 0;", @"  }",
                               @"  int datasize = 0;", "  fixed (byte* pb = Buffer)","  {",
                               @"    $TypeName$* pbs = ($TypeName$*)pb;",
                               @"    for(int i = 0; i < Count; i++)","    {",
                               @"      datasize += " + getDataSize, "    }", "  }",
                               @"  return datasize;", "}");
            }
            else
            {
                // The unpacked form counts one tag per element, plus each element's own size and
                // that size's length prefix. Two elements of sizes 3 and 200 with a one-byte tag
                // give 2 + (3 + 1) + (200 + 2) = 208.
                fw.Write(vars, @"int size = 0;",
                               @"size += Count * WireFormat.ComputeTagSize(tag);",
                               @"fixed (byte* pb = Buffer)", "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  for(int i = 0; i < Count; i++)","  {",
                               @"      int length = pbs[i].CalculateSize();",
                               @"      size += length + WireFormat.ComputeLengthSize(length);",
                               "  }", "}",
                               @"return size;");
                fw.Outdent();
                fw.Write(@"}");
                fw.Write(@"");
            }

        }

        void WriteFun_WriteTo(ProtoMessageField field, FileWriter fw)
        {
            // WriteTo mirrors CalculateSize, so an empty field writes nothing at all.
            fw.Write(@"public void WriteTo(CodedOutputStream output, uint tag)",
                     "{",
                     @"  if(Count == 0)", "  {",
                     @"    return;", @"  }");
            fw.Indent();
            bool nativeFiled = field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            if (nativeFiled)
            {
                // Each snippet writes one element inside the loop below. The bytes each writes
                // must equal what the matching CalculateDataSize snippet adds, because the length
                // prefix is written before the values.
                string write = "";
                if (field.FieldType == FieldType.Bool)
                {
                    write = "output.WriteBool(pbs[i]);";
                }
                if (field.FieldType == FieldType.Bytes)
                {
                    write = "output.WriteRawByte(pbs[i]);";
                }
                if (field.FieldType == FieldType.Enum)
                {
                    write = "output.WriteEnum((int)pbs[i]);";
                }
                if (field.FieldType == FieldType.Int32)
                {
                    write = "output.WriteInt32(pbs[i]);";
                }
                if (field.FieldType == FieldType.UInt32)
                {
                    write = "output.WriteUInt32(pbs[i]);";
                }
                if (field.FieldType == FieldType.Int64)
                {
                    write = "output.WriteInt64(pbs[i]);";
                }
                if (field.FieldType == FieldType.UInt64)
                {
                    write = "output.WriteUInt64(pbs[i]);";
                }
                // The packed run is one tag, then the payload length from CalculateDataSize, then
                // the raw values back to back.
                fw.Write(vars, @"int datasize = CalculateDataSize();",
                               @"output.WriteTag(tag);",
                               @"output.WriteLength(datasize);",
                               @"fixed (byte* pb = Buffer)", "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  for(int i = 0; i < Count; i++)","  {",
                               @"      " + write, "  }", "}");
            }
            else if(field.FieldType == FieldType.String)
            {
                // Each string element gets the tag and then writes itself; no length is written
                // here.
                fw.Write(vars, @"fixed (byte* pb = Buffer)", "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  for(int i = 0; i < Count; i++)","  {",
                               @"      output.WriteTag(tag);",
                               @"      pbs[i].WriteTo(output);", "  }", "}");
            }
            else if(field.FieldType == FieldType.Message)
            {
                // Each message gets its tag, then its own CalculateSize as the length prefix, then
                // its body. This is the per-element layout that CalculateSize counts.
                fw.Write(vars, @"fixed (byte* pb = Buffer)", "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  for(int i = 0; i < Count; i++)","  {",
                               @"      output.WriteTag(tag);",
                               @"      int datasize = pbs[i].CalculateSize();",
                               @"      output.WriteLength(datasize);",
                               @"      pbs[i].WriteTo(output);", "  }", "}");
            }
            fw.Outdent();
            fw.Write(@"}");
            fw.Write(@"");
        }

        void WriteFun_ReadFrom(ProtoMessageField field, FileWriter fw)
        {
            // The emitted ReadFrom appends to the current contents without resetting Count, so
            // repeated occurrences of the field in the input accumulate. Every path reads a length
            // or an element first, so the caller must already have consumed the field's first tag.
            fw.Write(@"public void ReadFrom(CodedInputStream input, uint tag)","{");
            fw.Indent();
            bool nativeFiled = field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Bytes ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64;
            if (nativeFiled)
            {
                string read = "";
                if (field.FieldType == FieldType.Bool)
                {
                    read = "var value = input.ReadBool();";
                }
                if (field.FieldType == FieldType.Bytes)
                {
                    read = "var value = input.ReadRawByte();";
                }
                if (field.FieldType == FieldType.Enum)
                {
                    // This snippet holds $TypeName$ itself. It is still substituted, because it is
                    // concatenated into a line passed to fw.Write with vars.
                    read = "var value = ($TypeName$)input.ReadEnum();";
                }
                if (field.FieldType == FieldType.Int32)
                {
                    read = "var value = input.ReadInt32();";
                }
                if (field.FieldType == FieldType.UInt32)
                {
                    read = "var value = input.ReadUInt32();";
                }
                if (field.FieldType == FieldType.Int64)
                {
                    read = "var value = input.ReadInt64();";
                }
                if (field.FieldType == FieldType.UInt64)
                {
                    read = "var value = input.ReadUInt64();";
                }
                // PushLimit bounds reading to the packed run so that ReachedLimit ends the loop at
                // its end, and PopLimit restores the outer limit. A zero length skips the block
                // without reading. Going past MaxCount throws rather than dropping values.
                fw.Write(vars, @"int length = input.ReadLength();",
                               @"if(length > 0)", "{",
                               @"  int oldLimit = input.PushLimit(length);",
                               @"  fixed (byte* pb = Buffer)", "  {",
                               @"    $TypeName$* pbs = ($TypeName$*)pb;",
                               @"    while(!input.ReachedLimit)","    {",
                               @"      " + read,
                               @"      if( Count < MaxCount)","      {",
                               @"        pbs[Count++] = value;", "      }", "      else", "      {",
                               @"        throw InvalidProtocolBufferException.MoreDataAvailable();", "      }", "    }",
                               "  }", "  input.PopLimit(oldLimit);", "}");
            }
            else if (field.FieldType == FieldType.Message)
            {                
                // Each iteration reads one length-delimited message. The limit confines the
                // element's ReadFrom to its bytes. CheckReadEndOfStreamTag and ReachedLimit verify
                // that reading stopped exactly at the end. MaybeConsumeTag continues the loop only
                // while the next tag is this field's tag, and consumes it.
                fw.Write(vars, @"fixed (byte* pb = Buffer)",  "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  do", "  {",
                               @"    int length = input.ReadLength();",
                               @"    int oldLimit = input.PushLimit(length);",
                               @"    if( Count < MaxCount)", "    {",
                               @"      pbs[Count].Clear();",
                               @"      pbs[Count].ReadFrom(input);",
                               @"      Count++;", "    }", "    else", "    {",
                               @"      throw InvalidProtocolBufferException.MoreDataAvailable();",
                               @"    }",
                               @"    input.CheckReadEndOfStreamTag();",
                               @"    if (!input.ReachedLimit)", "    {",
                               @"      throw InvalidProtocolBufferException.TruncatedMessage();",
                               "    }", @"    input.PopLimit(oldLimit);", "  } while (input.MaybeConsumeTag(tag));",
                               "}");
            }
            else if (field.FieldType == FieldType.String)
            {
                // String elements read themselves, one per iteration, for as long as the same tag
                // keeps following; a full struct throws MoreDataAvailable.
                fw.Write(vars, @"fixed (byte* pb = Buffer)", "{",
                               @"  $TypeName$* pbs = ($TypeName$*)pb;",
                               @"  do", "  {",
                               @"    if( Count < MaxCount)", "    {",
                               @"      pbs[Count++].ReadFrom(input);", "    }", 
                               @"    else", "    {",
                               @"      throw InvalidProtocolBufferException.MoreDataAvailable();", "    }", 
                               "  } while (input.MaybeConsumeTag(tag));",
                               "}");
            }
            fw.Outdent();
            fw.Write(@"}");
            fw.Write(@"");
        }

        void WriteFun_ToString(ProtoMessageField field, FileWriter fw)
        {
            fw.Write(@"public override string ToString()", "{",
                                @"  StringBuilder sb = new StringBuilder();");
            fw.Indent();
            // The same seven scalar types as elsewhere, so scalars print bare and strings print in
            // quotes.
            bool nativeFiled = field.FieldType == FieldType.Int32 ||
                                field.FieldType == FieldType.UInt32 ||
                                field.FieldType == FieldType.Int64 ||
                                field.FieldType == FieldType.UInt64 ||
                                field.FieldType == FieldType.Bool ||
                                field.FieldType == FieldType.Enum ||
                                field.FieldType == FieldType.Bytes;
            if (nativeFiled)
            {
                // Two scalars 5 and 7 print as {5,7,}, including the trailing comma. Get(i)'s
                // range check always passes here, since i < Count.
                fw.Write(@"sb.Append('{');",
                         @"for (int i = 0; i < Count; i++)","{",
                         @"  sb.Append(Get(i).ToString());",
                         @"  sb.Append(',');", "}", 
                         @"sb.Append('}');");
            }
            else if (field.FieldType == FieldType.String)
            {
                fw.Write(@"sb.Append('{');",
                         @"for (int i = 0; i < Count; i++)","{",
                         @"  sb.Append('""');",
                         @"  sb.Append(Get(i).ToString());",
                         @"  sb.Append('""');",
                         @"  sb.Append(',');", "}", 
                         @"sb.Append('}');");
            }
            else if (field.FieldType == FieldType.Message)
            {
                // Messages print as {, a newline, then [i]: followed by each element's ToString,
                // closed by }.
                fw.Write(@"sb.Append(""{\n"");",
                         @"for (int i = 0; i < Count; i++)", "{",
                         @"  sb.Append(""["" + i.ToString() + ""]:"");",
                         @"  sb.Append(Get(i).ToString());", "}",
                         @"sb.Append('}');");
            }

            fw.Write(@"return sb.ToString();");
            fw.Outdent();
            fw.Write(@"}");
            fw.Write(@"");
        }


    }
}
