/*
 * Stores up to 16 chars inline in a fixed buffer, with Count telling how many are in use, so the
 * text lives inside the struct itself. Both setters copy the input in and silently drop anything
 * past 16 chars. GetString and GetPtr read back only the first Count chars. CalculateSize, WriteTo
 * and ReadFrom hand the same buffer pointer and Count to the coded streams, so sizing, writing and
 * reading all work on one buffer.
 */
using System;
using System.Text;

namespace ProtoCSStruct
{
    unsafe public struct FixedStructString16
    {
        public const int BuffSize = 16;
        public int Count;
        /// <summary>
        /// Fixed inline char storage; only the first Count entries hold meaningful data.
        /// </summary>
        public fixed char m_buff[BuffSize];

        public FixedStructString16(string value)
        {
            Count = 0;
            SetString(value);
        }

        public int Length
        {
            get { return Count; }
        }

        public bool IsEmpty()
        {
            return Count == 0;
        }

        public int MaxLength()
        {
            return BuffSize;
        }

        public void Clear()
        {
            // Clear only resets Count; old chars stay in the buffer but are never read again.
            if (Count != 0)
            {
                Count = 0;
            }
        }

        public string GetString()
        {
            StringBuilder ret = new StringBuilder(Count + 4);
            fixed (char* p = m_buff)
            {
                ret.Append(p, Count);
            }
            return ret.ToString();
        }

        public void SetString(string value)
        {
            Count = 0;
            if(string.IsNullOrEmpty(value))
            {
                return;
            }
            fixed (char* p = m_buff)
            {
                for (int i = 0; i < value.Length && i < BuffSize; ++i)
                {
                    p[i] = value[i];
                }
                // For example, a 20-char string copies chars 0 to 15 and sets Count to 16, while a
                // 5-char string sets Count to 5.
                Count =  value.Length < BuffSize ? value.Length : BuffSize;
            }
        }

        public void SetString(Span<char> value)
        {
            Count = 0;
            if (value.Length == 0)
            {
                return;
            }
            fixed (char* p = m_buff)
            {
                for (int i = 0; i < value.Length && i < BuffSize; ++i)
                {
                    p[i] = value[i];
                }
                Count = value.Length < BuffSize ? value.Length : BuffSize;
            }
        }

        public void CopyFrom(ref FixedStructString16 other)
        {
            // GetPtr returns a span over the other struct's buffer of length other.Count, which
            // the Span overload copies in.
            SetString(other.GetPtr());
        }

        public override string ToString()
        {
            return GetString();
        }

        /// <summary>
        /// UnscopedRef lets the returned span point into this struct's own buffer. The span is
        /// therefore tied to this instance, and its length is Count, not BuffSize.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.UnscopedRef]
        public Span<char> GetPtr()
        {
            return System.Runtime.InteropServices.MemoryMarshal.CreateSpan(ref m_buff[0], Count);
        }

        public bool Equals(string value)
        {
            // A null string counts as equal to an empty buffer.
            if (value == null)
            {
                return Count == 0;
            }

            if (value.Length != Count)
            {
                return false;
            }

            fixed (char* p = m_buff)
            {
                for (int i = 0; i < value.Length; ++i)
                {
                    if (p[i] != value[i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public bool Equals(Span<char> value)
        {
            if (value.Length != Count)
            {
                return false;
            }

            fixed (char* p = m_buff)
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (p[i] != value[i])
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Passing true here makes any call that binds to this overload a compile error.
        /// </summary>
        [Obsolete("Shield base object ValueType.Equals method, ValueType.Equals return is wrong", true)]
        public new bool Equals(object obj)
        {
            string errorInfo = string.Format("Method Equals(object obj) forbidden!!!");
            throw new ArgumentOutOfRangeException(errorInfo);
        }

        public int CalculateSize()
        {
            fixed (char* p = m_buff)
            {
                // Counts the bytes needed to encode the used chars with the stream's Utf8Encoding,
                // which can differ from Count.
                return CodedOutputStream.Utf8Encoding.GetByteCount(p, Count);
            }
        }

        public void WriteTo(CodedOutputStream output)
        {
            fixed (char* p = m_buff)
            {
                output.WriteFixedStructString(p, Count);
            }
        }

        public void ReadFrom(CodedInputStream input)
        {
            fixed (char* p = m_buff)
            {
                // BuffSize is passed as the buffer limit, and the returned value becomes the new
                // Count.
                Count = input.ReadFixedStructString(p, BuffSize);
            }
        }
    }
}
