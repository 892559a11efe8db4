/*
 * Reads protocol buffer wire data from one byte array, using a cursor (position) bounded by
 * currentLimit. Callers read a tag with ReadTag, then read the value with a typed reader or skip
 * it with SkipLastField. A nested length-delimited value is read by calling PushLimit to narrow
 * the limit to the field's end, then PopLimit with the returned value to restore it, so pushes and
 * pops must pair in reverse order. Every typed reader goes through ReadRawVarint64 and
 * ReadRawByte, which throw when a read would pass the limit.
 */
namespace ProtoCSStruct
{
    /// <summary>
    /// Reads struct messages in the protocol buffer wire format from a byte array.
    /// </summary>
    public unsafe class CodedInputStream
    {
        private readonly byte[] buffer;
        private int position;
        // end of the message being read: the end of the data, or of a length-delimited field
        private int currentLimit;
        /// <summary>
        /// Set by ReadTag (0 at the limit) and by MaybeConsumeTag on a match; SkipLastField takes
        /// its wire type from it, and CheckReadEndOfStreamTag tests it.
        /// </summary>
        private uint lastTag;

        public CodedInputStream(byte[] buffer)
        {
            this.buffer = buffer;
            this.position = 0;
            this.currentLimit = buffer.Length;
        }

        public bool ReachedLimit
        {
            get { return position >= currentLimit; }
        }

        /// <summary>
        /// Reads a field tag, or returns 0 at the end of the data or of the current limit.
        /// </summary>
        public uint ReadTag()
        {
            // At the limit this returns 0 instead of throwing; 0 can serve as the end marker
            // because a real tag with field number 0 is rejected below.
            if (ReachedLimit)
            {
                lastTag = 0;
                return 0;
            }
            lastTag = ReadRawVarint32();
            if (WireFormat.GetTagFieldNumber(lastTag) == 0)
            {
                throw new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
            }
            return lastTag;
        }

        /// <summary>
        /// Takes the next tag only when it is the one given.
        /// </summary>
        public bool MaybeConsumeTag(uint tag)
        {
            if (ReachedLimit)
            {
                return false;
            }
            // The start is saved so that when the next tag differs, position moves back and the
            // following ReadTag sees that tag again.
            int start = position;
            if (ReadRawVarint32() == tag)
            {
                lastTag = tag;
                return true;
            }
            position = start;
            return false;
        }

        public void CheckReadEndOfStreamTag()
        {
            // A nonzero lastTag means the last ReadTag found a tag rather than the limit, so
            // reading stopped before all bytes of the message were used.
            if (lastTag != 0)
            {
                throw new InvalidProtocolBufferException("Protocol message did not end at its length.");
            }
        }

        public int PushLimit(int byteLimit)
        {
            // ReadLength casts to int, so a varint length of 2^31 or more arrives here negative
            // and is rejected.
            if (byteLimit < 0)
            {
                throw new InvalidProtocolBufferException("Protocol message contained a negative length.");
            }
            // Example: position 10, currentLimit 20; byteLimit 15 exceeds the 10 bytes left and
            // throws, while byteLimit 10 sets the limit to 20.
            if (byteLimit > currentLimit - position)
            {
                throw InvalidProtocolBufferException.TruncatedMessage();
            }
            int oldLimit = currentLimit;
            currentLimit = position + byteLimit;
            // The caller must pass this value back to PopLimit once the field has been read.
            return oldLimit;
        }

        public void PopLimit(int oldLimit)
        {
            currentLimit = oldLimit;
        }

        /// <summary>
        /// Skips the field of the last tag read, by its wire type.
        /// </summary>
        public void SkipLastField()
        {
            switch (WireFormat.GetTagWireType(lastTag))
            {
                case WireFormat.WireType.Varint:
                    ReadRawVarint64();
                    break;
                case WireFormat.WireType.Fixed64:
                    SkipRawBytes(8);
                    break;
                case WireFormat.WireType.Fixed32:
                    SkipRawBytes(4);
                    break;
                case WireFormat.WireType.LengthDelimited:
                    // The length varint is read first, then that many bytes are skipped; any wire
                    // type not listed throws.
                    SkipRawBytes(ReadLength());
                    break;
                default:
                    throw new InvalidProtocolBufferException("Protocol message contained a tag with an invalid wire type.");
            }
        }

        public int ReadLength()
        {
            return (int)ReadRawVarint32();
        }

        public int ReadInt32()
        {
            // A negative int32 arrives sign-extended to 64 bits, and the casts keep the low 32
            // bits: -2 is read as 0xFFFFFFFFFFFFFFFE, becomes uint 0xFFFFFFFE, and then int -2.
            return (int)ReadRawVarint32();
        }

        public uint ReadUInt32()
        {
            return ReadRawVarint32();
        }

        public long ReadInt64()
        {
            return (long)ReadRawVarint64();
        }

        public ulong ReadUInt64()
        {
            return ReadRawVarint64();
        }

        public bool ReadBool()
        {
            // Any nonzero varint counts as true, not only 1.
            return ReadRawVarint64() != 0;
        }

        public int ReadEnum()
        {
            return (int)ReadRawVarint32();
        }

        public byte ReadRawByte()
        {
            // Bounds are checked against currentLimit rather than the array length, so a read
            // inside a nested field cannot run past that field's end.
            if (position >= currentLimit)
            {
                throw InvalidProtocolBufferException.TruncatedMessage();
            }
            return buffer[position++];
        }

        /// <summary>
        /// Reads a length-delimited UTF-8 string into p, a buffer of buffSize chars; returns the char count.
        /// </summary>
        public int ReadFixedStructString(char* p, int buffSize)
        {
            // The length is in bytes and count is in chars, and the two can differ: a character
            // that takes 3 bytes in UTF-8 becomes one char.
            int length = ReadLength();
            // PushLimit confirms that length bytes remain before the decoder reads them.
            int oldLimit = PushLimit(length);
            int count = CodedOutputStream.Utf8Encoding.GetCharCount(buffer, position, length);
            // The size check runs before anything is written, so p is left untouched when the
            // string is too long.
            if (count > buffSize)
            {
                throw new InvalidProtocolBufferException(string.Format("string of {0} chars does not fit in {1} chars", count, buffSize));
            }
            fixed (byte* pb = buffer)
            {
                CodedOutputStream.Utf8Encoding.GetChars(pb + position, length, p, buffSize);
            }
            // GetChars does not move the cursor, so it is advanced here by the byte length.
            position += length;
            PopLimit(oldLimit);
            return count;
        }

        private void SkipRawBytes(int length)
        {
            // PushLimit is used only for its bounds check, which throws on a negative length or
            // one past the limit; the old limit is restored at once.
            PopLimit(PushLimit(length));
            position += length;
        }

        private uint ReadRawVarint32()
        {
            // an int32 may be sign extended to 10 bytes: the upper bytes are dropped
            return (uint)ReadRawVarint64();
        }

        private ulong ReadRawVarint64()
        {
            ulong result = 0;
            // Each byte adds 7 bits, low bits first, and a clear high bit ends the value. Example:
            // bytes 0xAC 0x02 give 0x2C + (2 << 7) = 300. At most 10 bytes are read; if the tenth
            // byte still has its high bit set, the value is rejected as malformed.
            for (int shift = 0; shift < 64; shift += 7)
            {
                byte b = ReadRawByte();
                result |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                {
                    return result;
                }
            }
            throw new InvalidProtocolBufferException("CodedInputStream encountered a malformed varint.");
        }
    }
}
