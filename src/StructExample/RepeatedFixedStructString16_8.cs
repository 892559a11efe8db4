/*
 * Holds up to eight FixedStructString16 elements inline in a fixed byte buffer, with Count marking
 * how many are live. It offers indexed ref access, adding, copying and removal, plus protobuf
 * size, write and read for a repeated string field. Every element access pins Buffer and
 * reinterprets it as an element array, so BuffSize must cover MaxCount elements. Each element is
 * encoded with its own tag, never packed, and reading appends to the existing elements.
 */
using System;
using System.Text;

namespace ProtoCSStruct
{
    unsafe public partial struct RepeatedFixedStructString16_8
    {
        const int BuffSize = 320;
        public const int MaxCount = 8;
        public int Count;
        public fixed byte Buffer[BuffSize];

        public int GetCount()
        {
            return Count;
        }



        public int GetMaxCount()
        {
            return MaxCount;
        }

        /// <summary>
        /// Checks 0 &lt;= index &lt; Count before pinning Buffer and returning a ref into the slot;
        /// the indexer delegates here, so both share the check.
        /// </summary>
        public ref FixedStructString16 Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedFixedStructString16_8 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (FixedStructString16*)buf;
                return ref arr[index];
            }
        }

        public ref FixedStructString16 this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        public void Add(ref FixedStructString16 item)
        {
            if (Count >= MaxCount)
            {
                string errorInfo = string.Format("class RepeatedFixedStructString16_8 count{0}", Count);
                throw new ArgumentOutOfRangeException(errorInfo);
            }
            // Count++ has already taken effect when Get runs, so Get's index < Count check admits
            // the new slot: with Count 3, Get(3) runs with Count 4.
            ref FixedStructString16 my = ref Get(Count++);
            my = item;
        }

        public void Add(FixedStructString16 item)
        {
            if (Count >= MaxCount)
            {
                string errorInfo = string.Format("class RepeatedFixedStructString16_8 count{0}", Count);
                throw new ArgumentOutOfRangeException(errorInfo);
            }
            ref FixedStructString16 my = ref Get(Count++);
            my = item;
        }

        public void Add(string item)
        {
            if (Count >= MaxCount)
            {
                string errorInfo = string.Format("class RepeatedFixedStructString16_8 count{0}", Count);
                throw new ArgumentOutOfRangeException(errorInfo);
            }
            ref FixedStructString16 my = ref Get(Count++);
            // Fills the new slot from a managed string through SetString rather than copying a
            // whole element.
            my.SetString(item);
        }

        public void CopyFrom(ref RepeatedFixedStructString16_8 other)
        {
            // Setting Count before the loop lets the indexer accept indices up to other.Count;
            // each element then copies through its own CopyFrom.
            Count = other.Count;
            for (int i = 0; i < Count; i++)
            {
                this[i].CopyFrom(ref other[i]);
            }
        }

        public void Remove(ref FixedStructString16 item)
        {
            // Matches by address: only a ref into this Buffer, such as one from Get or the
            // indexer, is found. An equal element held elsewhere leaves the list unchanged.
            fixed (FixedStructString16* p = &item)
            {
                fixed (byte* pb = Buffer)
                {
                    FixedStructString16* pbs = (FixedStructString16*)pb;
                    for (int i = 0; i < Count; i++)
                    {
                        if (p == pbs + i)
                        {
                            Count--;
                            for (; i < Count; i++)
                            {
                                pbs[i] = pbs[i + 1];
                            }
                            return;
                        }
                    }
                }
            }
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= Count)
            {
                string errorInfo = string.Format("class RepeatedFixedStructString16_8 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(errorInfo);
            }
            fixed (byte* pb = Buffer)
            {
                FixedStructString16* pbs = (FixedStructString16*)pb;
                // Decrementing first makes the shift stop one slot early; the vacated last slot
                // keeps stale bytes beyond Count.
                Count--;
                for (int i = index; i < Count; i++)
                {
                    pbs[i] = pbs[i + 1];
                }
                return;
            }
        }

        public void RemoveAll()
        {
            // Resets Count only; element bytes remain in Buffer until overwritten.
            Count = 0;
        }

        public void Clear()
        {
            if (Count != 0)
            {
                Count = 0;
            }
        }

        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }

            int size = 0;
            // Each element costs a tag, its own size and the varint length prefix of that size.
            // Two elements of sizes 5 and 130 with a one-byte tag total 2 + 6 + 132 = 140.
            size += Count * WireFormat.ComputeTagSize(tag);
            fixed (byte* pb = Buffer)
            {
                FixedStructString16* pbs = (FixedStructString16*)pb;
                for (int i = 0; i < Count; i++)
                {
                    int length = pbs[i].CalculateSize();
                    size += length + WireFormat.ComputeLengthSize(length);
                }
            }
            return size;
        }

        public void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }

            fixed (byte* pb = Buffer)
            {
                FixedStructString16* pbs = (FixedStructString16*)pb;
                for (int i = 0; i < Count; i++)
                {
                    output.WriteTag(tag);
                    pbs[i].WriteTo(output);
                }
            }
        }

        public void ReadFrom(CodedInputStream input, uint tag)
        {
            fixed (byte* pb = Buffer)
            {
                FixedStructString16* pbs = (FixedStructString16*)pb;
                // The caller has already consumed the first tag. MaybeConsumeTag consumes and
                // continues on each further occurrence of the same tag, and a ninth element throws
                // MoreDataAvailable.
                do
                {
                    if (Count < MaxCount)
                    {
                        pbs[Count++].ReadFrom(input);
                    }
                    else
                    {
                        throw InvalidProtocolBufferException.MoreDataAvailable();
                    }
                } while (input.MaybeConsumeTag(tag));
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Produces quoted, comma-terminated elements, e.g. {"a","b",} for two strings.
            sb.Append('{');
            for (int i = 0; i < Count; i++)
            {
                sb.Append('\"');
                sb.Append(Get(i).ToString());
                sb.Append('\"');
                sb.Append(',');
            }
            sb.Append('}');
            return sb.ToString();
        }
    }
}
