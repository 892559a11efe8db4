using System.Text;

namespace ProtoCSStruct
{
    /// <summary>
    /// Writes struct messages in the protocol buffer wire format into a byte array.
    /// </summary>
    public unsafe class CodedOutputStream
    {
        public static readonly Encoding Utf8Encoding = new UTF8Encoding(false);

        private readonly byte[] buffer;
        private int position;

        public CodedOutputStream(byte[] buffer)
        {
            this.buffer = buffer;
            this.position = 0;
        }

        public void WriteTag(uint tag)
        {
            WriteRawVarint64(tag);
        }

        public void WriteLength(int length)
        {
            WriteRawVarint64((uint)length);
        }

        public void WriteRawByte(byte value)
        {
            buffer[position++] = value;
        }

        public void WriteInt32(int value)
        {
            // a negative value is sign extended to 64 bits: 10 bytes
            WriteRawVarint64((ulong)value);
        }

        public void WriteUInt32(uint value)
        {
            WriteRawVarint64(value);
        }

        public void WriteInt64(long value)
        {
            WriteRawVarint64((ulong)value);
        }

        public void WriteUInt64(ulong value)
        {
            WriteRawVarint64(value);
        }

        public void WriteBool(bool value)
        {
            WriteRawByte(value ? (byte)1 : (byte)0);
        }

        public void WriteEnum(int value)
        {
            WriteInt32(value);
        }

        /// <summary>
        /// Writes the length and the UTF-8 bytes of count chars; the tag is written by the caller.
        /// </summary>
        public void WriteFixedStructString(char* p, int count)
        {
            int length = Utf8Encoding.GetByteCount(p, count);
            WriteLength(length);
            fixed (byte* pb = buffer)
            {
                position += Utf8Encoding.GetBytes(p, count, pb + position, buffer.Length - position);
            }
        }

        private void WriteRawVarint64(ulong value)
        {
            while (value > 127)
            {
                buffer[position++] = (byte)((value & 0x7F) | 0x80);
                value >>= 7;
            }
            buffer[position++] = (byte)value;
        }
    }
}
