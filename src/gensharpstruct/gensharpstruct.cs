/*
 * Stores protobuf-style messages as plain structs and keeps repeated fields in fixed-size byte
 * buffers inside each struct, so the elements need no heap arrays. Each RepeatedX_N struct pairs a
 * Count with a fixed Buffer that it reads as an array of N elements; Add, Get, Remove and CopyFrom
 * work on that array, and CalculateSize, WriteTo and ReadFrom move it to and from the coded
 * streams. Collections of message elements write one tag, length and body per element. The byte
 * and int collections write a single packed record with one tag and one length for all their
 * values. The message structs write only non-zero fields, nest sub-messages as length-delimited
 * records, and read tags until the stream or the pushed limit ends.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;

namespace ProtoCSStruct
{
    public unsafe partial struct RepeatedDBIDValue_4
    {
        /// <summary>
        /// Buffer size is 16 * 4 = 64 bytes. Slots are addressed through a DBIDValue pointer, so
        /// the stride is the real struct size, while the buffer is sized by DBIDValue.SizeOf; the
        /// two must agree for four slots to fit.
        /// </summary>
        const int BuffSize = DBIDValue.SizeOf * MaxCount;
        public const int MaxCount = 4;

        /// <summary>
        /// Number of live elements, kept between 0 and MaxCount by Add and ReadFrom. Slots at index
        /// Count and above can still hold bytes from removed elements.
        /// </summary>
        public int Count;

        /// <summary>
        /// The buffer is stored inline in the struct, so assigning or passing the struct by value
        /// copies every slot. The ref-returning getters and ref-taking methods work on the stored
        /// elements without copying them.
        /// </summary>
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
        /// Bounds are checked against Count, not MaxCount. With Count 2, Get(1) succeeds and Get(2)
        /// throws. The buffer is reinterpreted as DBIDValue elements, and a reference to the slot
        /// is returned, so writes through the result change the stored element.
        /// </summary>
        public ref DBIDValue Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedDBIDValue_4 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (DBIDValue*)buf;
                return ref arr[index];
            }
        }

        /// <summary>
        /// The getter returns a ref, so `this[i] = x` and `this[i].CopyFrom(...)` write into the
        /// buffer even though no setter exists.
        /// </summary>
        public ref DBIDValue this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        /// <summary>
        /// The capacity check runs first, so Count never exceeds MaxCount. Count++ is evaluated
        /// before Get runs, so Get already sees the raised Count and the new slot passes its index
        /// &lt; Count check. For example, with Count 1, Get(1) runs with Count 2.
        /// </summary>
        public void Add(ref DBIDValue item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedDBIDValue_4 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Behaves the same as the ref overload, but the element arrives as a by-value argument
        /// before it is copied into the slot.
        /// </summary>
        public void Add(DBIDValue item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedDBIDValue_4 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Count is set first so that the indexer accepts every index up to other.Count - 1. Each
        /// element is then copied field by field through DBIDValue.CopyFrom.
        /// </summary>
        public void CopyFrom(ref RepeatedDBIDValue_4 other)
        {
            this.Count = other.Count;
            for (int i = 0 ;i < Count;++i)
            {
                this[i].CopyFrom(ref other[i]);
            }
        }

        /// <summary>
        /// Matches by address, not by value. The item must be a reference into this buffer,
        /// obtained for example from Get or the indexer; an equal value stored elsewhere is never
        /// found, and the call then changes nothing. For example, with Count 3, removing a
        /// reference to slot 0 moves slot 1 to 0 and slot 2 to 1, and leaves Count at 2.
        /// </summary>
        public void Remove(ref DBIDValue item)
        {
            // Pinning the item yields its address, which is compared with each slot's address.
            fixed (DBIDValue* p = &item)
            {
                fixed (byte* buf = Buffer)
                {
                    var arr = (DBIDValue*)buf;
                    for (int i = 0; i < Count; ++i)
                    {
                        if (p == arr + i)
                        {
                            Count--;
                            // Continues from the matched index and shifts each later element down
                            // one slot, up to the new Count. The old last slot keeps a stale
                            // duplicate that lies past Count.
                            for (; i < Count; ++i)
                            {
                                *(arr + i) = *(arr + i + 1);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shifts the elements after index down by one, so the remaining order is kept. For
        /// example, with Count 4 and index 1, slots 2 and 3 move to 1 and 2, and Count becomes 3.
        /// </summary>
        public void RemoveAt(int index)
        {
           if(index < 0 || index >= Count)
           {
                string message = string.Format("class RepeatedDBIDValue_4 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (DBIDValue*)buf;
                Count--;
                for (int i=index;i < Count;++i)
                {
                     arr[i] = arr[i + 1];
                }
            }
        }

        /// <summary>
        /// Only resets Count. The element bytes stay in Buffer until a later Add or ReadFrom
        /// overwrites them.
        /// </summary>
        public void RemoveAll()
        {
            Count = 0;
        }

        /// <summary>
        /// Has the same observable effect as RemoveAll.
        /// </summary>
        public void Clear()
        {
            if (Count != 0)
            {
                this.Count = 0;
            }
        }

        /// <summary>
        /// Every element is its own record, so the total is Count tag sizes plus, for each element,
        /// its body size and the size of its length prefix. For example, two elements whose bodies
        /// are 2 bytes each, with a one-byte tag, give 2*1 + 2*(2+1) = 8.
        /// </summary>
        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }
            int size = 0;
            size += Count * WireFormat.ComputeTagSize(tag);
            fixed (byte* buf = Buffer)
            {
                var Data = (DBIDValue*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    int curSize = Data[i].CalculateSize();
                    size += curSize + WireFormat.ComputeLengthSize(curSize);
                }
            }
            return size;
        }

        /// <summary>
        /// Writes one tag/length/body record per element, in the same order and sizes that
        /// CalculateSize counts. An empty collection writes nothing, so the field is absent from
        /// the output.
        /// </summary>
        public unsafe void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }
            fixed (byte* buf = Buffer)
            {
                var Data = (DBIDValue*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    output.WriteTag(tag);
                    // The length prefix comes from the element's CalculateSize, so that value must
                    // equal the bytes the element's WriteTo emits.
                    int curSize = Data[i].CalculateSize();
                    output.WriteLength(curSize);
                    Data[i].WriteTo(output);
                }
            }
        }
        /// <summary>
        /// Starts by reading a length, so the input must already be past the field tag. New
        /// elements are appended after the existing ones rather than replacing them. The do/while
        /// loop gathers every consecutive record with the same tag in one call.
        /// </summary>
        public unsafe void ReadFrom(CodedInputStream input, uint tag)
        {
            fixed (byte* buf = Buffer)
            {
                var Data = (DBIDValue*)buf;
                do
                {
                    int length = input.ReadLength();
                    // The limit stops the element's ReadFrom, which loops until ReadTag returns 0,
                    // at the end of this record rather than at the end of the enclosing message.
                    var oldLimit = input.PushLimit(length);
                    if (Count < MaxCount)
                    {
                        // The slot may hold bytes from an earlier, removed element, and the
                        // element's ReadFrom sets only the fields present in the stream. Clearing
                        // first makes absent fields read as zero.
                        Data[Count].Clear();
                        Data[Count].ReadFrom(input);
                        Count++;
                    }
                    else
                    {
                        // A fifth record throws. The elements read before it stay in the
                        // collection.
                        throw InvalidProtocolBufferException.MoreDataAvailable();
                    }
                    // Together with the ReachedLimit check below, this requires each element to
                    // consume exactly its declared length. Otherwise the record is reported as
                    // truncated.
                    input.CheckReadEndOfStreamTag();
                    if (!input.ReachedLimit)
                    {
                        throw InvalidProtocolBufferException.TruncatedMessage();
                    }
                    // Restores the enclosing limit before looking for another record with the same
                    // tag.
                    input.PopLimit(oldLimit);
                } while (input.MaybeConsumeTag(tag));
            }
        }

        /// <summary>
        /// Labels each element with its index, e.g. "[0]:" followed by the element's own multi-line
        /// text. No separator is placed between elements.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{\n");
            for (int i = 0; i < Count; i++)
            {
                builder.Append("["+i.ToString()+"]:");
                builder.Append(Get(i).ToString());
            }
            
            builder.Append('}');
            return builder.ToString();
        }
    }

    public unsafe partial struct RepeatedByte_16
    {
        /// <summary>
        /// One byte per slot, 16 bytes in all.
        /// </summary>
        const int BuffSize = sizeof(byte) * MaxCount;
        public const int MaxCount = 16;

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
        /// The buffer is already a byte pointer, so no cast is needed. Bounds are checked against
        /// Count as in the other collections.
        /// </summary>
        public ref byte Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedByte_16 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = buf;
                return ref arr[index];
            }
        }

        public ref byte this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        /// <summary>
        /// Compares values over slots 0 to Count-1 only, unlike Remove, which compares addresses.
        /// Stale bytes past Count are never matched.
        /// </summary>
        public unsafe bool Contains(byte item)
        {
            fixed (byte* buf = Buffer)
            {
                var arr = buf;
                for (int i = 0; i < Count; ++i)
                {
                    if (arr[i] == item)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Add(ref byte item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedByte_16 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            // The post-increment raises Count before Get checks the index, which lets the new slot
            // pass the bounds check.
            Get(Count++) = item;
        }

        public void Add(byte item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedByte_16 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Count is set before the loop so that the indexer accepts every copied index. The bytes
        /// are copied one at a time.
        /// </summary>
        public void CopyFrom(ref RepeatedByte_16 other)
        {
            this.Count = other.Count;
            for (int i = 0 ;i < Count;++i)
            {
                this[i] = other[i];
            }
        }

        /// <summary>
        /// The item must be a reference into this buffer; an equal byte held elsewhere does not
        /// match and nothing is removed.
        /// </summary>
        public void Remove(ref byte item)
        {
            fixed (byte* p = &item)
            {
                fixed (byte* buf = Buffer)
                {
                    var arr = buf;
                    for (int i = 0; i < Count; ++i)
                    {
                        if (p == arr + i)
                        {
                            Count--;
                            for (; i < Count; ++i)
                            {
                                *(arr + i) = *(arr + i + 1);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes by position and shifts the later bytes down, keeping their order.
        /// </summary>
        public void RemoveAt(int index)
        {
           if(index < 0 || index >= Count)
           {
                string message = string.Format("class RepeatedByte_16 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = buf;
                Count--;
                for (int i=index;i < Count;++i)
                {
                     arr[i] = arr[i + 1];
                }
            }
        }

        public void RemoveAll()
        {
            Count = 0;
        }

        public void Clear()
        {
            if (Count != 0)
            {
                this.Count = 0;
            }
        }

        /// <summary>
        /// Packed layout: one tag, one length prefix, then the data. For example, three stored
        /// bytes give data size 3, a one-byte length prefix, and the tag size, for a total of 3 + 1
        /// + tag size.
        /// </summary>
        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }
            int integerSize = CalculateDataSize();
            return WireFormat.ComputeLengthSize(integerSize) + WireFormat.ComputeTagSize(tag) + integerSize;
        }

        /// <summary>
        /// Every element is written as one raw byte, so the loop's result always equals Count.
        /// </summary>
        public int CalculateDataSize()
        {
            if (Count == 0)
            {
                return 0;
            }
            int dataSize = 0;
            for (int i = 0; i < this.Count; i++)
            {
                dataSize += 1;
            }
            return dataSize;
        }

        /// <summary>
        /// Emits a single packed record whose length prefix is CalculateDataSize. Nothing is
        /// written when the collection is empty.
        /// </summary>
        public unsafe void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }
            int dataSize = CalculateDataSize();
            output.WriteTag(tag);
            output.WriteLength(dataSize);
            fixed (byte* buf = Buffer)
            {
                var Data = buf;
                for (int i = 0; i < this.Count; i++)
                {
                    // A raw byte, not a varint, which matches the one byte per element counted by
                    // CalculateDataSize.
                    output.WriteRawByte(Data[i]);
                }
            }
        }
        /// <summary>
        /// Reads one packed record whose tag was already consumed by the caller. A zero length
        /// reads nothing and pushes no limit. Values are appended to the existing ones until the
        /// pushed limit is reached.
        /// </summary>
        public unsafe void ReadFrom(CodedInputStream input, uint tag)
        {
            var length = input.ReadLength();
            if (length > 0)
            {
                var oldLimit = input.PushLimit(length);
                fixed (byte* buf = Buffer)
                {
                    var Data = buf;
                    while (!input.ReachedLimit)
                    {
                        var value = input.ReadRawByte();
                        if (Count < MaxCount)
                        {
                            Data[Count++] = value;
                        }
                        else
                        {
                            // The 17th value throws. The values read before it stay in the
                            // collection.
                            throw InvalidProtocolBufferException.MoreDataAvailable();
                        }
                    }
                }
                input.PopLimit(oldLimit);
            }
        }

        /// <summary>
        /// Each value is followed by a comma, so two values 3 and 7 print as "{3,7,}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            for (int i = 0; i < Count; i++)
            {
                builder.Append(Get(i).ToString());
                builder.Append(',');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }

    public unsafe partial struct RepeatedInt_8
    {
        /// <summary>
        /// Four bytes per int, 8 * 4 = 32 bytes of inline storage.
        /// </summary>
        const int BuffSize = sizeof(int) * MaxCount;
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
        /// The buffer is reinterpreted as ints, and a reference into the slot is returned for
        /// in-place reads and writes.
        /// </summary>
        public ref int Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedInt_8 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                return ref arr[index];
            }
        }

        public ref int this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        /// <summary>
        /// A linear search by value over the live slots only.
        /// </summary>
        public unsafe bool Contains(int item)
        {
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                for (int i = 0; i < Count; ++i)
                {
                    if (arr[i] == item)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Add(ref int item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedInt_8 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            // Count is raised before Get checks the index, so the slot just reserved passes the
            // index < Count test.
            Get(Count++) = item;
        }

        public void Add(int item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedInt_8 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Sets Count first so that the indexer's bounds check accepts each copied index, then
        /// copies the values one by one.
        /// </summary>
        public void CopyFrom(ref RepeatedInt_8 other)
        {
            this.Count = other.Count;
            for (int i = 0 ;i < Count;++i)
            {
                this[i] = other[i];
            }
        }

        /// <summary>
        /// Matches the given reference's address against the slot addresses. A value equal to a
        /// stored int but held outside this buffer is not removed.
        /// </summary>
        public void Remove(ref int item)
        {
            fixed (int* p = &item)
            {
                fixed (byte* buf = Buffer)
                {
                    var arr = (int*)buf;
                    for (int i = 0; i < Count; ++i)
                    {
                        if (p == arr + i)
                        {
                            Count--;
                            for (; i < Count; ++i)
                            {
                                *(arr + i) = *(arr + i + 1);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For example, with Count 3 and index 0, slots 1 and 2 move to 0 and 1, and Count becomes
        /// 2.
        /// </summary>
        public void RemoveAt(int index)
        {
           if(index < 0 || index >= Count)
           {
                string message = string.Format("class RepeatedInt_8 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                Count--;
                for (int i=index;i < Count;++i)
                {
                     arr[i] = arr[i + 1];
                }
            }
        }

        public void RemoveAll()
        {
            Count = 0;
        }

        public void Clear()
        {
            if (Count != 0)
            {
                this.Count = 0;
            }
        }

        /// <summary>
        /// Packed layout: tag, length prefix, then the values. If two values take 1 and 2 bytes,
        /// the data size is 3, and the total is 3 plus the prefix size plus the tag size.
        /// </summary>
        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }
            int integerSize = CalculateDataSize();
            return WireFormat.ComputeLengthSize(integerSize) + WireFormat.ComputeTagSize(tag) + integerSize;
        }

        /// <summary>
        /// Sums each value's encoded size. This sum must equal the bytes WriteInt32 emits for the
        /// same values, because WriteTo uses it as the length prefix.
        /// </summary>
        public int CalculateDataSize()
        {
            if (Count == 0)
            {
                return 0;
            }
            int dataSize = 0;
            fixed (byte* buf = Buffer)
            {
                var Data = (int*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    dataSize += WireFormat.ComputeInt32Size(Data[i]);
                }
            }
            return dataSize;
        }

        /// <summary>
        /// Writes the tag and the byte length once, then every value back to back. An empty
        /// collection writes nothing.
        /// </summary>
        public unsafe void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }
            int dataSize = CalculateDataSize();
            output.WriteTag(tag);
            output.WriteLength(dataSize);
            fixed (byte* buf = Buffer)
            {
                var Data = (int*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    output.WriteInt32(Data[i]);
                }
            }
        }
        /// <summary>
        /// Ints are variable length on the wire, so the number of values is not known in advance.
        /// The loop reads until the pushed limit is reached. Values are appended, and a ninth value
        /// throws.
        /// </summary>
        public unsafe void ReadFrom(CodedInputStream input, uint tag)
        {
            var length = input.ReadLength();
            if (length > 0)
            {
                var oldLimit = input.PushLimit(length);
                fixed (byte* buf = Buffer)
                {
                    var Data = (int*)buf;
                    while (!input.ReachedLimit)
                    {
                        var value = input.ReadInt32();
                        if (Count < MaxCount)
                        {
                            Data[Count++] = value;
                        }
                        else
                        {
                            throw InvalidProtocolBufferException.MoreDataAvailable();
                        }
                    }
                }
                input.PopLimit(oldLimit);
            }
        }

        /// <summary>
        /// Prints the values comma-terminated inside braces, e.g. "{1,2,}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            for (int i = 0; i < Count; i++)
            {
                builder.Append(Get(i).ToString());
                builder.Append(',');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }

    public unsafe partial struct RepeatedDBStatisticsData_100
    {
        /// <summary>
        /// Space for 100 DBStatisticsData slots, sized by that type's SizeOf, which must match its
        /// real size because slots are addressed by pointer.
        /// </summary>
        const int BuffSize = DBStatisticsData.SizeOf * MaxCount;
        public const int MaxCount = 100;

        /// <summary>
        /// Live element count, kept in the range 0 to 100.
        /// </summary>
        public int Count;

        /// <summary>
        /// All 100 slots are stored inline, so copying this struct by value copies the whole
        /// buffer.
        /// </summary>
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
        /// Returns a reference into the buffer after checking that the index is below Count. Fields
        /// of the returned element can be changed in place.
        /// </summary>
        public ref DBStatisticsData Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedDBStatisticsData_100 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (DBStatisticsData*)buf;
                return ref arr[index];
            }
        }

        public ref DBStatisticsData this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        public void Add(ref DBStatisticsData item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedDBStatisticsData_100 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            // The post-increment raises Count before the bounds check in Get, so the newly
            // reserved slot is accepted.
            Get(Count++) = item;
        }

        public void Add(DBStatisticsData item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedDBStatisticsData_100 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Count is copied first so that the indexer accepts each index. The elements are then
        /// copied through DBStatisticsData.CopyFrom, each into its slot.
        /// </summary>
        public void CopyFrom(ref RepeatedDBStatisticsData_100 other)
        {
            this.Count = other.Count;
            for (int i = 0 ;i < Count;++i)
            {
                this[i].CopyFrom(ref other[i]);
            }
        }

        /// <summary>
        /// Removal is by address, so the argument has to be a reference returned by Get or the
        /// indexer. The later elements shift down one slot on a match.
        /// </summary>
        public void Remove(ref DBStatisticsData item)
        {
            fixed (DBStatisticsData* p = &item)
            {
                fixed (byte* buf = Buffer)
                {
                    var arr = (DBStatisticsData*)buf;
                    for (int i = 0; i < Count; ++i)
                    {
                        if (p == arr + i)
                        {
                            Count--;
                            for (; i < Count; ++i)
                            {
                                *(arr + i) = *(arr + i + 1);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shifts each element after index down by one, keeping the order, and reduces Count by
        /// one.
        /// </summary>
        public void RemoveAt(int index)
        {
           if(index < 0 || index >= Count)
           {
                string message = string.Format("class RepeatedDBStatisticsData_100 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (DBStatisticsData*)buf;
                Count--;
                for (int i=index;i < Count;++i)
                {
                     arr[i] = arr[i + 1];
                }
            }
        }

        /// <summary>
        /// Only Count changes, and old element bytes stay in the buffer. ReadFrom clears a slot
        /// before reusing it for this reason.
        /// </summary>
        public void RemoveAll()
        {
            Count = 0;
        }

        public void Clear()
        {
            if (Count != 0)
            {
                this.Count = 0;
            }
        }

        /// <summary>
        /// Adds Count tag sizes plus, for each element, its body size and the size of that body's
        /// length prefix. This mirrors WriteTo record by record.
        /// </summary>
        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }
            int size = 0;
            size += Count * WireFormat.ComputeTagSize(tag);
            fixed (byte* buf = Buffer)
            {
                var Data = (DBStatisticsData*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    int curSize = Data[i].CalculateSize();
                    size += curSize + WireFormat.ComputeLengthSize(curSize);
                }
            }
            return size;
        }

        /// <summary>
        /// Writes one length-delimited record per element under the same tag. The element's
        /// CalculateSize supplies the length and must match what its WriteTo emits.
        /// </summary>
        public unsafe void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }
            fixed (byte* buf = Buffer)
            {
                var Data = (DBStatisticsData*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    output.WriteTag(tag);
                    int curSize = Data[i].CalculateSize();
                    output.WriteLength(curSize);
                    Data[i].WriteTo(output);
                }
            }
        }
        /// <summary>
        /// Expects the input to be past the first tag. The loop appends records while the next tag
        /// equals the given tag, and each record is bounded by a pushed limit of its declared
        /// length.
        /// </summary>
        public unsafe void ReadFrom(CodedInputStream input, uint tag)
        {
            fixed (byte* buf = Buffer)
            {
                var Data = (DBStatisticsData*)buf;
                do
                {
                    int length = input.ReadLength();
                    var oldLimit = input.PushLimit(length);
                    if (Count < MaxCount)
                    {
                        // Resets the reused slot so that fields missing from the record do not
                        // keep values from an element removed earlier.
                        Data[Count].Clear();
                        Data[Count].ReadFrom(input);
                        Count++;
                    }
                    else
                    {
                        // The 101st record throws. The records already read stay counted.
                        throw InvalidProtocolBufferException.MoreDataAvailable();
                    }
                    // Requires the element to have used its whole declared length. Otherwise the
                    // input is reported as truncated.
                    input.CheckReadEndOfStreamTag();
                    if (!input.ReachedLimit)
                    {
                        throw InvalidProtocolBufferException.TruncatedMessage();
                    }
                    input.PopLimit(oldLimit);
                } while (input.MaybeConsumeTag(tag));
            }
        }

        /// <summary>
        /// Prints "{", then "[i]:" and each element's text, then "}".
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{\n");
            for (int i = 0; i < Count; i++)
            {
                builder.Append("["+i.ToString()+"]:");
                builder.Append(Get(i).ToString());
            }
            
            builder.Append('}');
            return builder.ToString();
        }
    }

    public unsafe partial struct RepeatedInt_1024
    {
        /// <summary>
        /// 1024 ints at 4 bytes each is a 4096-byte inline buffer. Passing the struct by value
        /// copies all of it, so the ref overloads matter more here.
        /// </summary>
        const int BuffSize = sizeof(int) * MaxCount;
        public const int MaxCount = 1024;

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
        /// The bounds check uses Count, not the 1024 capacity, so reserved but unused slots cannot
        /// be read.
        /// </summary>
        public ref int Get(int index)
        {
            if (index < 0 || index >= Count)
            {
                string message = string.Format("class RepeatedInt_1024 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                return ref arr[index];
            }
        }

        public ref int this[int index]
        {
            get
            {
                return ref Get(index);
            }
        }

        /// <summary>
        /// Scans up to Count values linearly. Each call costs time in proportion to Count.
        /// </summary>
        public unsafe bool Contains(int item)
        {
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                for (int i = 0; i < Count; ++i)
                {
                    if (arr[i] == item)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void Add(ref int item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedInt_1024 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            // Count increases before Get runs, so the index of the new slot is below Count when
            // checked.
            Get(Count++) = item;
        }

        public void Add(int item)
        {
            if (Count >= MaxCount)
            {
                string message = string.Format("class RepeatedInt_1024 count{0}",Count);
                throw new ArgumentOutOfRangeException(message);
            }
            Get(Count++) = item;
        }

        /// <summary>
        /// Count is taken from other before copying so that the bounds-checked indexer accepts
        /// every index.
        /// </summary>
        public void CopyFrom(ref RepeatedInt_1024 other)
        {
            this.Count = other.Count;
            for (int i = 0 ;i < Count;++i)
            {
                this[i] = other[i];
            }
        }

        /// <summary>
        /// Compares addresses, so only a reference into this buffer can match. The later values
        /// move down one slot.
        /// </summary>
        public void Remove(ref int item)
        {
            fixed (int* p = &item)
            {
                fixed (byte* buf = Buffer)
                {
                    var arr = (int*)buf;
                    for (int i = 0; i < Count; ++i)
                    {
                        if (p == arr + i)
                        {
                            Count--;
                            for (; i < Count; ++i)
                            {
                                *(arr + i) = *(arr + i + 1);
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes one value by position and moves the values after it down by one.
        /// </summary>
        public void RemoveAt(int index)
        {
           if(index < 0 || index >= Count)
           {
                string message = string.Format("class RepeatedInt_1024 index{0} count{1}", index, Count);
                throw new ArgumentOutOfRangeException(message);
            }
            fixed (byte* buf = Buffer)
            {
                var arr = (int*)buf;
                Count--;
                for (int i=index;i < Count;++i)
                {
                     arr[i] = arr[i + 1];
                }
            }
        }

        public void RemoveAll()
        {
            Count = 0;
        }

        public void Clear()
        {
            if (Count != 0)
            {
                this.Count = 0;
            }
        }

        /// <summary>
        /// One tag, one length prefix, and the packed data size. An empty collection contributes 0
        /// bytes, and WriteTo then writes nothing.
        /// </summary>
        public int CalculateSize(uint tag)
        {
            if (Count == 0)
            {
                return 0;
            }
            int integerSize = CalculateDataSize();
            return WireFormat.ComputeLengthSize(integerSize) + WireFormat.ComputeTagSize(tag) + integerSize;
        }

        /// <summary>
        /// Sums the size that each stored int takes when written with WriteInt32. The two must
        /// agree, since WriteTo writes this sum as the record length.
        /// </summary>
        public int CalculateDataSize()
        {
            if (Count == 0)
            {
                return 0;
            }
            int dataSize = 0;
            fixed (byte* buf = Buffer)
            {
                var Data = (int*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    dataSize += WireFormat.ComputeInt32Size(Data[i]);
                }
            }
            return dataSize;
        }

        /// <summary>
        /// Writes a single packed record whose length is given up front, followed by the values in
        /// index order.
        /// </summary>
        public unsafe void WriteTo(CodedOutputStream output, uint tag)
        {
            if (Count == 0)
            {
                return;
            }
            int dataSize = CalculateDataSize();
            output.WriteTag(tag);
            output.WriteLength(dataSize);
            fixed (byte* buf = Buffer)
            {
                var Data = (int*)buf;
                for (int i = 0; i < this.Count; i++)
                {
                    output.WriteInt32(Data[i]);
                }
            }
        }
        /// <summary>
        /// Reads a length, then values until the limit. A zero length leaves the collection
        /// unchanged, and more than 1024 values throw.
        /// </summary>
        public unsafe void ReadFrom(CodedInputStream input, uint tag)
        {
            var length = input.ReadLength();
            if (length > 0)
            {
                var oldLimit = input.PushLimit(length);
                fixed (byte* buf = Buffer)
                {
                    var Data = (int*)buf;
                    while (!input.ReachedLimit)
                    {
                        var value = input.ReadInt32();
                        if (Count < MaxCount)
                        {
                            Data[Count++] = value;
                        }
                        else
                        {
                            throw InvalidProtocolBufferException.MoreDataAvailable();
                        }
                    }
                }
                input.PopLimit(oldLimit);
            }
        }

        /// <summary>
        /// The output grows with Count. Every value gets a trailing comma.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append('{');
            for (int i = 0; i < Count; i++)
            {
                builder.Append(Get(i).ToString());
                builder.Append(',');
            }
            builder.Append('}');
            return builder.ToString();
        }
    }

    public struct DBIDValue :  IStructMessage<DBIDValue>, IStructMessage
    {
    /// <summary>
    /// Id (4 bytes) plus padding to align Value, plus Value (8 bytes), gives 16 bytes under
    /// sequential layout. RepeatedDBIDValue_4 sizes its buffer with this constant.
    /// </summary>
    public const int SizeOf = 16;
                    public Int32 Id;
                    public Int64 Value;

        public int StructSizeof()
        {
            return SizeOf;
        }
        public string GetName()
        {
            return "DBIDValue";
        }

       /// <summary>
       /// A zero field is not written, so it costs nothing. Each non-zero field costs a one-byte
       /// tag plus its encoded value. For example, when Id needs one byte and Value is 0, the size
       /// is 1 + 1 = 2.
       /// </summary>
       public int CalculateSize()
        {
            int size = 0;

            if (Id != 0)
            {
                size += 1 + WireFormat.ComputeInt32Size(Id);
            }
            if (Value != 0)
            {
                size += 1 + WireFormat.ComputeInt64Size(Value);
            }
            return size;
        }

        /// <summary>
        /// Both fields end up zero. Afterwards CalculateSize returns 0, and an enclosing message
        /// then omits this one.
        /// </summary>
        public void Clear()
        {

            if (Id != 0)
            {
                Id = 0;
            }
            if (Value != 0)
            {
                Value = 0;
            }
        }

        public void CopyFrom(ref DBIDValue other)
        {
            Id = other.Id;
            Value = other.Value;
        }

        /// <summary>
        /// Under the protobuf tag layout (field number &lt;&lt; 3 | wire type), tag 8 is field 1 as
        /// a varint and tag 16 is field 2 as a varint. The fields written here match the ones
        /// CalculateSize counts.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (Id != 0)
            {
                output.WriteTag(8);
                output.WriteInt32(Id);
            }
            if (Value != 0)
            {
                output.WriteTag(16);
                output.WriteInt64(Value);
            }
        }
        /// <summary>
        /// Reads tags until ReadTag returns 0, at the end of the stream or of a pushed limit.
        /// Unknown tags are skipped. Fields are not reset first, so a field missing from the input
        /// keeps its previous value; the repeated readers call Clear beforehand for this reason.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) !=0)
            {
                switch (tag)
                {
                    case 8:
                    {
                        Id = input.ReadInt32();
                        break;
                    }
                    case 16:
                    {
                        Value = input.ReadInt64();
                        break;
                    }
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds an indented multi-line text through MessageFormat, with the closing brace placed
        /// on the last field's line.
        /// </summary>
        public override string ToString()
        {
            MessageFormat builder = new MessageFormat();
            builder.WriteLine("{");
            builder.Indent();
            builder.WriteLine("Id : "+Id.ToString() + ",");
            builder.WriteLine("Value : "+Value.ToString() + " }");
            builder.Outdent();
            return builder.ToString();
        }
    
      /// <summary>
      /// One shared parser instance for this type, created when the type is initialized.
      /// </summary>
      public static StructMessageParser<DBIDValue> Parser = new StructMessageParser<DBIDValue>();
    }


    public struct DBStatWeekly :  IStructMessage<DBStatWeekly>, IStructMessage
    {
    /// <summary>
    /// An 8-byte Int64 followed by the 16-byte DBIDValue gives 24 bytes.
    /// </summary>
    public const int SizeOf = 24;
                    public Int64 LastWeeklyTime;
                    public DBIDValue Prop1;

        public int StructSizeof()
        {
            return SizeOf;
        }
        public string GetName()
        {
            return "DBStatWeekly";
        }

       /// <summary>
       /// Prop1 counts only when its own size is non-zero, so an all-zero Prop1 is left out. Tag 18
       /// takes one byte. For example, a Prop1 body of 2 bytes adds 1 + 2 + 1 = 4.
       /// </summary>
       public int CalculateSize()
        {
            int size = 0;

            if (LastWeeklyTime != 0)
            {
                size += 1 + WireFormat.ComputeInt64Size(LastWeeklyTime);
            }
            if (Prop1.CalculateSize() != 0)
            {
                int curSize = Prop1.CalculateSize();
                size += 1 + curSize + WireFormat.ComputeLengthSize(curSize);
            }
            return size;
        }

        /// <summary>
        /// Resets LastWeeklyTime and the nested Prop1. Prop1 is cleared field by field through its
        /// own Clear.
        /// </summary>
        public void Clear()
        {

            if (LastWeeklyTime != 0)
            {
                LastWeeklyTime = 0;
            }
            Prop1.Clear();
        }

        /// <summary>
        /// Copies the nested message through its own CopyFrom, field by field.
        /// </summary>
        public void CopyFrom(ref DBStatWeekly other)
        {
            LastWeeklyTime = other.LastWeeklyTime;
            Prop1.CopyFrom(ref other.Prop1);
        }

        /// <summary>
        /// Tag 18 marks field 2 as length-delimited. The nested body is preceded by its byte
        /// length, which comes from Prop1.CalculateSize and must match what Prop1.WriteTo writes.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (LastWeeklyTime != 0)
            {
                output.WriteTag(8);
                output.WriteInt64(LastWeeklyTime);
            }
            if (Prop1.CalculateSize() != 0)
            {
                output.WriteTag(18);
                int curSize = Prop1.CalculateSize();
                output.WriteLength(curSize);
                Prop1.WriteTo(output);
            }
        }
        /// <summary>
        /// Unknown tags are skipped. Fields missing from the input keep their current values.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) !=0)
            {
                switch (tag)
                {
                    case 8:
                    {
                        LastWeeklyTime = input.ReadInt64();
                        break;
                    }
                    case 18:
                    {
                        // The pushed limit makes Prop1.ReadFrom stop at the end of its record. The
                        // check that follows requires the whole declared length to have been
                        // consumed.
                        int length = input.ReadLength();
                        var oldLimit = input.PushLimit(length);
                        // Reads into the existing Prop1 without clearing it, so its fields not
                        // present in this record keep their earlier values.
                        Prop1.ReadFrom(input);
                        input.CheckReadEndOfStreamTag();
                        if(!input.ReachedLimit)
                        {
                            throw InvalidProtocolBufferException.TruncatedMessage();
                        }
                        input.PopLimit(oldLimit);
                        break;
                    }
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Nests Prop1's own formatted text after the "Prop1 : " label.
        /// </summary>
        public override string ToString()
        {
            MessageFormat builder = new MessageFormat();
            builder.WriteLine("{");
            builder.Indent();
            builder.WriteLine("LastWeeklyTime : "+LastWeeklyTime.ToString() + ",");
            builder.WriteLine("Prop1 : "+Prop1.ToString() + " }");
            builder.Outdent();
            return builder.ToString();
        }
    
      /// <summary>
      /// A shared parser instance for DBStatWeekly.
      /// </summary>
      public static StructMessageParser<DBStatWeekly> Parser = new StructMessageParser<DBStatWeekly>();
    }


    public struct ThreeLevelData :  IStructMessage<ThreeLevelData>, IStructMessage
    {
    public const int SizeOf = 8;
                    public Int32 Value;

        public int StructSizeof()
        {
            return SizeOf;
        }
        public string GetName()
        {
            return "ThreeLevelData";
        }

       /// <summary>
       /// Returns 0 when Value is 0. Otherwise it returns one tag byte plus the encoded size of
       /// Value.
       /// </summary>
       public int CalculateSize()
        {
            int size = 0;

            if (Value != 0)
            {
                size += 1 + WireFormat.ComputeInt32Size(Value);
            }
            return size;
        }

        public void Clear()
        {

            if (Value != 0)
            {
                Value = 0;
            }
        }

        public void CopyFrom(ref ThreeLevelData other)
        {
            Value = other.Value;
        }

        /// <summary>
        /// Writes Value under tag 8 (field 1, varint), or nothing when it is zero.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (Value != 0)
            {
                output.WriteTag(8);
                output.WriteInt32(Value);
            }
        }
        /// <summary>
        /// Loops until ReadTag returns 0, skipping every tag other than 8. Value is not reset
        /// before reading.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) !=0)
            {
                switch (tag)
                {
                    case 8:
                    {
                        Value = input.ReadInt32();
                        break;
                    }
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }

        public override string ToString()
        {
            MessageFormat builder = new MessageFormat();
            builder.WriteLine("{");
            builder.Indent();
            builder.WriteLine("Value : "+Value.ToString() + " }");
            builder.Outdent();
            return builder.ToString();
        }
    
      public static StructMessageParser<ThreeLevelData> Parser = new StructMessageParser<ThreeLevelData>();
    }


    public struct TwoLevelData :  IStructMessage<TwoLevelData>, IStructMessage
    {
    public const int SizeOf = 16;
                    public Int32 Value;
                    public ThreeLevelData Data3;

        public int StructSizeof()
        {
            return SizeOf;
        }
        public string GetName()
        {
            return "TwoLevelData";
        }

       /// <summary>
       /// The nested Data3 is counted only when its size is non-zero. It then adds a one-byte tag,
       /// a length prefix and its body. For example, Data3 with a one-byte Value gives a body of 2,
       /// adding 1 + 2 + 1 = 4.
       /// </summary>
       public int CalculateSize()
        {
            int size = 0;

            if (Value != 0)
            {
                size += 1 + WireFormat.ComputeInt32Size(Value);
            }
            if (Data3.CalculateSize() != 0)
            {
                int curSize = Data3.CalculateSize();
                size += 1 + curSize + WireFormat.ComputeLengthSize(curSize);
            }
            return size;
        }

        /// <summary>
        /// Clears Value and then Data3 through its own Clear.
        /// </summary>
        public void Clear()
        {

            if (Value != 0)
            {
                Value = 0;
            }
            Data3.Clear();
        }

        public void CopyFrom(ref TwoLevelData other)
        {
            Value = other.Value;
            Data3.CopyFrom(ref other.Data3);
        }

        /// <summary>
        /// Value goes under tag 8, and Data3 as a length-delimited record under tag 18. Data3 is
        /// omitted when its size is zero.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            if (Value != 0)
            {
                output.WriteTag(8);
                output.WriteInt32(Value);
            }
            if (Data3.CalculateSize() != 0)
            {
                output.WriteTag(18);
                int curSize = Data3.CalculateSize();
                output.WriteLength(curSize);
                Data3.WriteTo(output);
            }
        }
        /// <summary>
        /// Reads fields until the end of input or of the pushed limit. Data3 is read inside a limit
        /// set to its declared length.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) !=0)
            {
                switch (tag)
                {
                    case 8:
                    {
                        Value = input.ReadInt32();
                        break;
                    }
                    case 18:
                    {
                        int length = input.ReadLength();
                        // Bounds Data3's tag loop to its record. The ReachedLimit check below
                        // rejects a record that was not fully consumed.
                        var oldLimit = input.PushLimit(length);
                        Data3.ReadFrom(input);
                        input.CheckReadEndOfStreamTag();
                        if(!input.ReachedLimit)
                        {
                            throw InvalidProtocolBufferException.TruncatedMessage();
                        }
                        input.PopLimit(oldLimit);
                        break;
                    }
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Formats Value and the nested Data3 text as an indented block.
        /// </summary>
        public override string ToString()
        {
            MessageFormat builder = new MessageFormat();
            builder.WriteLine("{");
            builder.Indent();
            builder.WriteLine("Value : "+Value.ToString() + ",");
            builder.WriteLine("Data3 : "+Data3.ToString() + " }");
            builder.Outdent();
            return builder.ToString();
        }
    
      public static StructMessageParser<TwoLevelData> Parser = new StructMessageParser<TwoLevelData>();
    }


        /// <summary>
        /// Has no fields, so its encoded size is always 0 and nothing is written for it.
        /// </summary>
        public struct EmtpyStruct :  IStructMessage<EmtpyStruct>, IStructMessage
    {
    public const int SizeOf = 8;
            public int StructSizeof()
        {
            return SizeOf;
        }
        public string GetName()
        {
            return "EmtpyStruct";
        }

       public int CalculateSize()
        {
            int size = 0;

            return size;
        }

        public void Clear()
        {

        }

        public void CopyFrom(ref EmtpyStruct other)
        {
        }

        public void WriteTo(CodedOutputStream output)
        {
        }
        /// <summary>
        /// Skips every field it meets, so reading consumes the input up to the end or the pushed
        /// limit and changes nothing.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) !=0)
            {
                switch (tag)
                {
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Always prints "{ }".
        /// </summary>
        public override string ToString()
        {
            MessageFormat builder = new MessageFormat();
            builder.WriteLine("{ }");
            return builder.ToString();
        }
    
      /// <summary>
      /// A shared parser instance for this type.
      /// </summary>
      public static StructMessageParser<EmtpyStruct> Parser = new StructMessageParser<EmtpyStruct>();
    }


} // namespace ProtoCSStruct
