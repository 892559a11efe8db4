/*
 * A command-line code generator for protocol buffer schemas. Main hands the arguments to
 * InputParams, which validates them and fills in defaults. It then passes each .proto file to
 * ProtoFileParser along with three output paths, and afterwards calls CSharpStructWriter once. The
 * file also holds helpers that read and build wire-format tags and compute varint sizes, a
 * FileWriter that buffers indented lines in memory until WriteToFile, and emitters that write enum
 * and fixed-capacity string struct source text through that writer. Input errors are raised as
 * ProtoParseException via ExceptionUtils.Throw; Main prints the message and returns 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace ProtoCSStruct
{
    /// <summary>
    /// Helpers for the protocol buffer wire format.
    /// </summary>
    public static class WireFormat
    {
        /// <summary>
        /// A tag keeps the wire type in its low 3 bits and the field number in the bits above them,
        /// so the mask works out to 7.
        /// </summary>
        private const int TagTypeBits = 3;
        private const uint TagTypeMask = (1U << TagTypeBits) - 1;

        public enum WireType : uint
        {
            Varint = 0,
            Fixed64 = 1,
            LengthDelimited = 2,
            StartGroup = 3,
            EndGroup = 4,
            Fixed32 = 5,
        }

        public static int ComputeTagSize(uint tag)
        {
            return ComputeRawVarint32Size(tag);
        }

        public static WireType GetTagWireType(uint tag)
        {
            // For example, tag 10 (binary 1010) gives 10 & 7 = 2, which is LengthDelimited.
            return (WireType)(tag & TagTypeMask);
        }

        public static int GetTagFieldNumber(uint tag)
        {
            // The tag is cast to int before shifting, so the three wire-type bits drop off; tag 10
            // gives field number 1.
            return (int)tag >> TagTypeBits;
        }

        public static uint MakeTag(int fieldNumber, WireType wireType)
        {
            // This is the inverse of the two getters: field 1 with LengthDelimited gives (1 << 3)
            // | 2 = 10.
            return (uint)((fieldNumber << TagTypeBits) | (uint)wireType);
        }

        public static uint MakeTag(int fieldNumber, FieldType fieldType)
        {
            var wireType = GetWireTypeFiledType(fieldType);
            return MakeTag(fieldNumber, wireType);

        }

        public static WireType GetWireTypeFiledType(FieldType type)
        {
            // String, Message and Bytes map to LengthDelimited, and the listed integer types plus
            // Bool and Enum map to Varint. Every other FieldType also falls through to Varint, so
            // this mapping never yields Fixed32, Fixed64 or a group type.
            switch (type)
            {
                case FieldType.String:
                case FieldType.Message:
                case FieldType.Bytes:
                    return WireType.LengthDelimited;
                case FieldType.Bool:
                case FieldType.Enum:
                case FieldType.Int32:
                case FieldType.Int64:
                case FieldType.UInt32:
                case FieldType.UInt64:
                    return WireType.Varint;
                default:
                    break;
            }
            return WireType.Varint;
        }



        /// <summary>
        /// Computes the number of bytes that would be needed to encode a
        /// varint.
        /// </summary>
        public static int ComputeRawVarint32Size(uint value)
        {
            // Each varint byte carries 7 payload bits, so each test asks whether any bit at
            // position 7k or higher is set. For example, 300 has bit 8 set, so it fails the first
            // test and passes the second, giving 2 bytes. A value using bits 28 to 31 needs 5.
            if ((value & (0xffffffff << 7)) == 0)
            {
                return 1;
            }
            if ((value & (0xffffffff << 14)) == 0)
            {
                return 2;
            }
            if ((value & (0xffffffff << 21)) == 0)
            {
                return 3;
            }
            if ((value & (0xffffffff << 28)) == 0)
            {
                return 4;
            }
            return 5;
        }

        /// <summary>
        /// Computes the number of bytes that would be needed to encode a
        /// varint.
        /// </summary>
        public static int ComputeRawVarint64Size(ulong value)
        {
            // This is the same 7-bits-per-byte ladder over 64 bits. Nine bytes hold 63 bits, so
            // only a value with bit 63 set, such as a negative long cast to ulong, takes 10.
            if ((value & (0xffffffffffffffffL << 7)) == 0)
            {
                return 1;
            }
            if ((value & (0xffffffffffffffffL << 14)) == 0)
            {
                return 2;
            }
            if ((value & (0xffffffffffffffffL << 21)) == 0)
            {
                return 3;
            }
            if ((value & (0xffffffffffffffffL << 28)) == 0)
            {
                return 4;
            }
            if ((value & (0xffffffffffffffffL << 35)) == 0)
            {
                return 5;
            }
            if ((value & (0xffffffffffffffffL << 42)) == 0)
            {
                return 6;
            }
            if ((value & (0xffffffffffffffffL << 49)) == 0)
            {
                return 7;
            }
            if ((value & (0xffffffffffffffffL << 56)) == 0)
            {
                return 8;
            }
            if ((value & (0xffffffffffffffffL << 63)) == 0)
            {
                return 9;
            }
            return 10;
        }


        /// <summary>
        /// Compute the number of bytes that would be needed to encode a length given in bytes.
        /// </summary>
        public static int ComputeLengthSize(int length)
        {
            // The length is cast to uint, so a negative length would have its high bit set and
            // report 5 bytes.
            return ComputeRawVarint32Size((uint)length);
        }

        /// <summary>
        /// Computes the number of bytes that would be needed to encode an
        /// enumeration value.
        /// </summary>
        /// <remarks>
        /// This is merely a wrapper around ComputeInt32Size. Unknown enum
        /// values are stored as regular int32 values.
        /// </remarks>
        public static int ComputeEnumSize(int value)
        {
            return ComputeInt32Size(value);
        }

        /// <summary>
        /// Computes the number of bytes that would be needed to encode a 32-bit unsigned
        /// integer.
        /// </summary>
        public static int ComputeUInt32Size(uint value)
        {
            return ComputeRawVarint32Size(value);
        }

        /// <summary>
        /// Computes the number of bytes that would be needed to encode a
        /// bool value.
        /// </summary>
        public static int ComputeBoolSize(bool value)
        {
            // A bool is written as a single varint byte holding 0 or 1, whatever the value.
            return 1;
        }


        /// <summary>
        /// Computes the number of bytes that would be needed to encode an Int32 field
        /// </summary>
        public static int ComputeInt32Size(int value)
        {
            // A negative int32 is sign-extended to 64 bits on the wire, so it always costs the
            // full 10 bytes; for example -1 gives 10, while 1 gives 1.
            if (value < 0)
            {
                return 10;
            }
            else
            {
                return ComputeRawVarint32Size((uint)value);
            }
        }
        /// <summary>
        /// Computes the number of bytes that would be needed to encode an Int64 field
        /// </summary>
        public static int ComputeInt64Size(long value)
        {
            // The cast keeps the two's-complement bits, so any negative long sets bit 63 and
            // measures 10 bytes.
            return ComputeRawVarint64Size((ulong)value);
        }
        /// <summary>
        /// Computes the number of bytes that would be needed to encode an UInt64 field
        /// </summary>
        public static int ComputeUInt64Size(ulong value)
        {
            return ComputeRawVarint64Size(value);
        }
    }


    public class EnumWriter
    {
        /// <summary>
        /// Emits one enum declaration, with a "Name = Number," line per value in the order of
        /// protoEnum.Values and a blank line after it. The trailing comma on the last member is
        /// legal C#.
        /// </summary>
        public void Write(ProtoEnum protoEnum, FileWriter fw)
        {
            fw.Write($"public enum {protoEnum.Name}");
            fw.Write("{");
            fw.Indent();
            foreach (var info in protoEnum.Values)
            {
                fw.Write($"{info.Name} = {info.Number},");
            }
            fw.Outdent();
            fw.Write("}");
            fw.Write("");
        }
    }

    /// <summary>
    /// This is the only exception type Main catches and turns into an exit code of 1.
    /// </summary>
    public class ProtoParseException : System.Exception
    {
        public ProtoParseException(string message)
            : base(message)
        {
        }
    }

    public static class ExceptionUtils
    {
        public static void Throw(string format, params object[] argv)
        {
            // The format placeholders are filled from argv, and the result becomes the message
            // Main prints; for example ("outdir {0} not exist!", "x") gives "outdir x not exist!".
            string message = string.Format(format, argv);
            throw new ProtoParseException(message);
        }
    }

    /// <summary>
    /// Collects generated text in memory, one line per Write, with the current indent as a prefix.
    /// Nothing reaches disk until WriteToFile is called.
    /// </summary>
    public class FileWriter
    {
        private string _filename;
        private StringBuilder _sb;
        private string _indent = "";
        public FileWriter(string filename)
        {
            _filename = filename;
            // Starts with a capacity of about one million characters so that large outputs rarely
            // need the buffer to grow.
            _sb = new StringBuilder(1024 * 1000);
        }

        public void WriteToFile()
        {
            string text = _sb.ToString();
            // WriteAllText replaces any existing file at the path with the whole buffer in one
            // step.
            System.IO.File.WriteAllText(_filename, text);
        }

        public void Indent()
        {
            // Each level adds two spaces, and Outdent removes exactly two.
            _indent += "  ";
        }

        public void Outdent()
        {
            // Every Outdent must match an earlier Indent. With an empty indent, Substring(0, -2)
            // throws ArgumentOutOfRangeException.
            _indent = _indent.Substring(0, _indent.Length - 2);
        }

        /// <summary>
        /// Outside callers reach this params overload for every call. Inside the class, a single
        /// string argument binds to the private Write(string) instead.
        /// </summary>
        public void Write(params string[] lines)
        {
            foreach (string line in lines)
            {
                Write(line);
            }
        }

        void Write(string line)
        {
            // Null, empty or a lone newline each produce a bare newline with no indent, which is
            // how emitters write blank lines.
            if (line == "\n" || string.IsNullOrEmpty(line))
            {
                _sb.Append('\n');
                return;
            }
            if (line.Length > 0)
            {
                if (_indent.Length > 0)
                {
                    _sb.Append(_indent);
                }
                _sb.Append(line);
                // A newline is added only when the line lacks one, so each call ends exactly one
                // line. Newlines inside the text are not followed by an indent.
                if (line[line.Length - 1] != '\n')
                    _sb.Append('\n');
            }
        }

        /// <summary>
        /// Applies plain text substitution before writing. Each dictionary key is replaced by its
        /// value, in enumeration order, so a value containing another key may be replaced again;
        /// with {"$T$": "Foo"}, "public $T$ x;" becomes "public Foo x;". Null lines and lines of
        /// two or fewer characters are written unchanged.
        /// </summary>
        public void Write(Dictionary<string, string> vars, params string[] lines)
        {
            foreach (string line in lines)
            {
                if (vars != null && vars.Count > 0 && line != null && line.Length > 2)
                {
                    string line2 = line;
                    foreach (var kv in vars)
                    {
                        line2 = line2.Replace(kv.Key, kv.Value);
                    }
                    Write(line2);
                }
                else
                {
                    Write(line);
                }
            }
        }

    }


    /// <summary>
    /// Generates the source of an unsafe struct that stores a string inline in a fixed char array
    /// of a given capacity. The struct name comes from
    /// FieldTypeUtils.GetFixedStringClassName(length).
    /// </summary>
    public class FixedStringWriter
    {
        public FixedStringWriter()
        {
        }
        public void Write(int length, FileWriter fw)
        {
            string classname = FieldTypeUtils.GetFixedStringClassName(length);
            fw.Write($"unsafe public struct {classname}");
            fw.Write("{");
            fw.Indent();
            // In the generated struct, Count is the number of valid chars and BuffSize the
            // capacity; characters past Count are left over from earlier values.
            fw.Write($"public const int BuffSize = {length};");
            fw.Write($"public int Count;");
            fw.Write($"public fixed char m_buff[BuffSize];");
            fw.Write($"");

            // The generated members refer to StringBuilder, Span, ArgumentOutOfRangeException,
            // CodedOutputStream and CodedInputStream, so the output file must make those types
            // resolvable.
            WriteFun_Constructor(classname, fw);
            WriteFun_Length(fw);
            WriteFun_IsEmpty(fw);
            WriteFun_MaxLength(fw);
            WriteFun_Clear(fw);
            WriteFun_Get(classname, fw);
            WriteFun_GetString(fw);
            WriteFun_SetString(fw);
            WriteFun_CopyFrom(classname, fw);
            WriteFun_ToString(fw);
            WriteFun_GetPtr(fw);
            WriteFun_Equals(fw);
            WriteFun_CalculateSize(fw);
            WriteFun_WriteTo(fw);
            WriteFun_ReadFrom(fw);

            fw.Outdent();
            fw.Write("}");
            fw.Write($"");


        }

        void WriteFun_Constructor(string classname,FileWriter fw)
        {
            fw.Write($"public {classname}(string value)");
            fw.Write($"{{");
            fw.Write($"  Count = 0;");
            fw.Write($"  SetString(value);");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_Length(FileWriter fw)
        {
            fw.Write($"public int Length => Count;");
            fw.Write($"");
        }
        void WriteFun_IsEmpty(FileWriter fw)
        {
            fw.Write($"public bool IsEmpty()");
            fw.Write($"{{");
            fw.Write($"  return Count == 0;");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_MaxLength(FileWriter fw)
        {
            fw.Write($"public int MaxLength()");
            fw.Write($"{{");
            fw.Write($"  return BuffSize;");
            fw.Write($"}}");
            fw.Write($"");
        }

        void WriteFun_Clear(FileWriter fw)
        {
            fw.Write($"public void Clear()");
            fw.Write($"{{");
            // The generated Clear only resets Count. The buffer contents are not zeroed, which
            // matters to anyone reading m_buff directly.
            fw.Write($"  if (Count != 0)");
            fw.Write($"  {{");
            fw.Write($"    Count = 0;");
            fw.Write($"  }}");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_Get(string classname,FileWriter fw)
        {
            // The generated indexer returns a ref, so callers can overwrite characters in place.
            // It checks against Count rather than BuffSize, so it cannot be used to lengthen the
            // string.
            fw.Write($"public ref char this[int index]");
            fw.Write($"{{");
            fw.Write($"  get");
            fw.Write($"  {{");
            fw.Write($"    if (index < 0 || index >= Count)");
            fw.Write($"    {{");
            // Doubled braces in this interpolated string come out as literal {0} and {1}
            // placeholders in the generated code, while classname is filled in now. For a class
            // Foo the output reads "class Foo index{0} count{1}".
            fw.Write($"      string message = string.Format(\"class {classname} index{{0}} count{{1}}\", index, Count);");
            fw.Write($"      throw new ArgumentOutOfRangeException(message);");
            fw.Write($"    }}");
            fw.Write($"    fixed (char* p = m_buff)");
            fw.Write($"    {{");
            fw.Write($"      return ref p[index];");
            fw.Write($"    }}");
            fw.Write($"  }}");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_GetString(FileWriter fw)
        {
            fw.Write($"public string GetString()");
            fw.Write($"{{");
            fw.Write($"  StringBuilder sb = new StringBuilder(Count+4);");
            fw.Write($"  fixed (char* p = m_buff)");
            fw.Write($"  {{");
            // Appends exactly Count characters from the pointer, so no terminator is needed in the
            // buffer.
            fw.Write($"    sb.Append(p,Count);");
            fw.Write($"  }}");
            fw.Write($"  return sb.ToString();");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_SetString(FileWriter fw)
        {
            fw.Write($"public void SetString(string value)");
            fw.Write($"{{");
            fw.Write($"  Count = 0;");
            fw.Write($"  if (string.IsNullOrEmpty(value))");
            fw.Write($"  {{");
            fw.Write($"    return;");
            fw.Write($"  }}");
            fw.Write($"  fixed (char* p = m_buff)");
            fw.Write($"  {{");
            // Copies at most BuffSize characters and silently cuts the rest. With BuffSize 8,
            // "abcdefghij" stores "abcdefgh" with Count 8, and null or empty leaves Count at 0.
            fw.Write($"    for ( int i = 0; i < value.Length && i < BuffSize; i++)");
            fw.Write($"    {{");
            fw.Write($"      p[i] = value[i];");
            fw.Write($"    }}");
            fw.Write($"    Count = value.Length < BuffSize ? value.Length : BuffSize;");
            fw.Write($"  }}");
            fw.Write($"}}");
            fw.Write($"");

            // The Span overload copies and truncates the same way; the generated CopyFrom uses it.
            fw.Write($"public void SetString(Span<char> value)");
            fw.Write($"{{");
            fw.Write($"  Count = 0;");
            fw.Write($"  if (value.Length == 0)");
            fw.Write($"  {{");
            fw.Write($"    return;");
            fw.Write($"  }}");
            fw.Write($"  fixed (char* p = m_buff)");
            fw.Write($"  {{");
            fw.Write($"    for ( int i = 0; i < value.Length && i < BuffSize; i++)");
            fw.Write($"    {{");
            fw.Write($"      p[i] = value[i];");
            fw.Write($"    }}");
            fw.Write($"    Count = value.Length < BuffSize ? value.Length : BuffSize;");
            fw.Write($"  }}");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_CopyFrom(string classname, FileWriter fw)
        {
            fw.Write($"public void CopyFrom(ref {classname} other)");
            fw.Write($"{{");
            // GetPtr yields only the other struct's first Count characters, so any stale
            // characters past Count are not copied.
            fw.Write($"  SetString(other.GetPtr());");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_ToString(FileWriter fw)
        {
            fw.Write($"public override string ToString()");
            fw.Write($"{{");
            fw.Write($"  return GetString();");
            fw.Write($"}}");
            fw.Write($"");
        }
        void WriteFun_GetPtr(FileWriter fw)
        {
            fw.Write($"[System.Diagnostics.CodeAnalysis.UnscopedRef]");
            fw.Write($"public Span<char> GetPtr()");
            fw.Write($"{{");
            // The span covers the struct's own buffer for Count chars. UnscopedRef allows
            // returning a reference to the struct's field, and the span is valid only as long as
            // that struct's storage lives.
            fw.Write($"  return System.Runtime.InteropServices.MemoryMarshal.CreateSpan(ref m_buff[0], Count);");
            fw.Write($"}}");
            fw.Write($"");
        }

        void WriteFun_Equals(FileWriter fw)
        {
            fw.Write($"public bool Equals(string value)");
            fw.Write($"{{");
            // A null string compares equal only to an empty value, where Count is 0.
            fw.Write($"  if (value == null)");
            fw.Write($"  {{");
            fw.Write($"    return Count == 0;");
            fw.Write($"  }}");
            fw.Write($"  if (value.Length != Count)");
            fw.Write($"  {{");
            fw.Write($"    return false;");
            fw.Write($"  }}");
            fw.Write($"  fixed (char* p = m_buff)");
            fw.Write($"  {{");
            fw.Write($"    for (int i = 0; i < value.Length; i++)");
            fw.Write($"    {{");
            fw.Write($"      if (p[i] != value[i])");
            fw.Write($"      {{");
            fw.Write($"        return false;");
            fw.Write($"      }}");
            fw.Write($"    }}");
            fw.Write($"  }}");
            fw.Write($"  return true;");
            fw.Write($"}}");
            fw.Write($"");
            fw.Write($"public bool Equals(Span<char> value)");
            fw.Write($"{{");
            fw.Write($"  if (value.Length != Count)");
            fw.Write($"  {{");
            fw.Write($"    return false;");
            fw.Write($"  }}");
            fw.Write($"  fixed (char* p = m_buff)");
            fw.Write($"  {{");
            fw.Write($"    for (int i = 0; i < Count; i++)");
            fw.Write($"    {{");
            fw.Write($"      if (p[i] != value[i])");
            fw.Write($"      {{");
            fw.Write($"        return false;");
            fw.Write($"      }}");
            fw.Write($"    }}");
            fw.Write($"  }}");
            fw.Write($"  return true;");
            fw.Write($"}}");
            fw.Write($"");

            // Obsolete with error set to true makes any direct call to Equals(object) on this
            // struct a compile error. Because it is declared with new rather than override, calls
            // made through an object reference still reach the inherited Equals.
            fw.Write($"[Obsolete(\"Shield base object ValueType.Equals method, ValueType.Equals return is wrong\", true)]");
            fw.Write($"new public bool Equals(object obj)");
            fw.Write($"{{");
            fw.Write($"  string message = string.Format(\"Method Equals(object obj) forbidden!!!\");");
            fw.Write($"  throw new ArgumentOutOfRangeException(message);");
            fw.Write($"}}");
        }
    
        void WriteFun_CalculateSize(FileWriter fw)
        {
            fw.Write($"public int CalculateSize()");
            fw.Write($"{{");
            fw.Write($"  fixed (char* p = m_buff) ");
            fw.Write($"  {{");
            // The size is the encoder's byte count for the Count chars, so non-ASCII content can
            // need more bytes than chars.
            fw.Write($"    return CodedOutputStream.Utf8Encoding.GetByteCount(p,Count);");
            fw.Write($"  }}");
            fw.Write($"}}");
        }
        void WriteFun_WriteTo(FileWriter fw)
        {
            fw.Write($"public void WriteTo(CodedOutputStream output)");
            fw.Write($"{{");
            fw.Write($"  fixed (char* p = m_buff) ");
            fw.Write($"  {{");
            fw.Write($"    output.WriteFixedStructString(p,Count);");
            fw.Write($"  }}");
            fw.Write($"}}");
        }
        void WriteFun_ReadFrom(FileWriter fw)
        {
            fw.Write($"public void ReadFrom(CodedInputStream input)");
            fw.Write($"{{");
            fw.Write($"  fixed (char* p = m_buff) ");
            fw.Write($"  {{");
            // BuffSize is passed as the capacity limit, and Count takes whatever character count
            // the stream reports.
            fw.Write($"    Count = input.ReadFixedStructString(p,BuffSize);");
            fw.Write($"  }}");
            fw.Write($"}}");
        }
    }


    public class InputParams
    {
        public List<string> ProtoFiles = new List<string>();
        public string NameSpace;
        public string CSharpOutDir;
        public bool TestOnly;
        public string GenClassConfig;
        /// <summary>
        /// Static, so the -cna flag is process-wide rather than per InputParams instance.
        /// </summary>
        public static bool ClassNeedAttribute = false;
        public void Parse(string[] args)
        {
            // Arguments are handled left to right, so a later --namespace or --csharp_out replaces
            // an earlier one, while every .proto file is added.
            foreach (var arg in args)
            {
                ParseOneArg(arg);
            }
            // Test mode returns before the proto-file check and the defaults, so no input file is
            // needed.
            if (TestOnly)
            {
                return;
            }

            if (ProtoFiles.Count == 0)
            {
                ExceptionUtils.Throw("need input proto file!");
            }
            // The defaults are the namespace ProtoCSStruct and the current directory for output.
            if (string.IsNullOrEmpty(NameSpace))
            {
                NameSpace = "ProtoCSStruct";
            }

            if (string.IsNullOrEmpty(CSharpOutDir))
            {
                CSharpOutDir = ".";
            }
        }

        private void ParseOneArg(string arg)
        {
            if (arg == "test")
            {
                TestOnly = true;
                return;
            }

            // The argument counts as a proto file only if ".proto" is its final six characters;
            // "a.proto.bak" has it at index 1, not 5, and is not matched.
            int idx = arg.LastIndexOf(".proto");
            if (idx >= 0 && idx == arg.Length - 6)
            {
                // The file's existence is checked while parsing, so a missing file stops the run
                // before anything is generated.
                if (!System.IO.File.Exists(arg))
                {
                    ExceptionUtils.Throw("proto file {0} not exist!", arg);
                    return;
                }
                ProtoFiles.Add(arg);
            }
            else if (arg.Contains("--csharp_out="))
            {
                string[] ss = arg.Split('=');
                if (ss.Length != 2)
                {
                    ExceptionUtils.Throw("--csharp_out param is empty,use --csharp_out=dir");
                    return;
                }
                string outdir = ss[1];
                if (!Directory.Exists(outdir))
                {
                    ExceptionUtils.Throw("outdir {0} not exist!", outdir);
                    return;
                }
                CSharpOutDir = outdir;
            }
            else if (arg.Contains("--namespace="))
            {
                string[] ss = arg.Split('=');
                if (ss.Length != 2)
                {
                    ExceptionUtils.Throw("--namespace param is empty,use --namespace=NAMESPACE");
                    return;
                }
                NameSpace = ss[1];
            }
            else if (arg.Contains("--genclasscfg="))
            {
                string[] ss = arg.Split('=');
                if (ss.Length != 2)
                {
                    ExceptionUtils.Throw("--genclasscfg param is empty,use --genclasscfg=FileName");
                    return;
                }
                string configname = ss[1];
                if (!System.IO.File.Exists(configname))
                {
                    ExceptionUtils.Throw("genclasscfg file {0} not exist!", configname);
                    return;
                }
                GenClassConfig = configname;
            }
            else if (arg.Contains("-cna"))
            {
                ClassNeedAttribute = true;
            }
            else
            {
                // ignore
            }
        }
    }

    public class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                InputParams inputParams = new InputParams();
                inputParams.Parse(args);
                if (inputParams.TestOnly)
                {
                    // In test mode the exit code comes straight from WireCompatibilityCheck.Run
                    // and no files are generated.
                    return WireCompatibilityCheck.Run();
                }
                foreach (var file in inputParams.ProtoFiles)
                {
                    // Output files share a base path; for --csharp_out=out and foo.proto the
                    // parser receives out/foo.cs, out/fooEnum.cs and out/fooClass.cs.
                    string outPath = inputParams.CSharpOutDir + "/" + Path.GetFileNameWithoutExtension(file);
                    new ProtoFileParser().Parse(file, inputParams.NameSpace, inputParams.CSharpOutDir, outPath + ".cs",
                        outPath + "Enum.cs", outPath + "Class.cs", inputParams.GenClassConfig);
                }
                // This runs once, after every proto file has been parsed.
                new CSharpStructWriter().WriteCSStructFile();
            }
            catch (ProtoParseException e)
            {
                // Only ProtoParseException is turned into a printed message and exit code 1; any
                // other exception propagates out of Main.
                Console.WriteLine(e.Message);
                return 1;
            }
            // A return of 0 means every file was processed without a ProtoParseException.
            return 0;
        }
    }
}
