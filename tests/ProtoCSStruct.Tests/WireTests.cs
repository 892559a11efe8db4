/*
 * Drives the struct runtime with the sample structs: round trips, copy and clear, skipping of
 * unknown fields, truncated and malformed input, the capacity limits of fixed strings and repeated
 * containers, parser objects, ToString layout and the byte-array cache. Write is also used by
 * GeneratedCodeTests. Fill sets every field of a message, and its seed varies a few values so that
 * array elements differ.
 */
using System;
using System.Linq;
using Xunit;

namespace ProtoCSStruct.Tests
{
    // The sample structs (src/gensharpstruct, src/protos, src/StructExample) through the struct runtime.
    public class WireTests
    {
        /// <summary>
        /// This is internal so that GeneratedCodeTests can share it.
        /// </summary>
        internal static byte[] Write<T>(ref T message) where T : struct, IStructMessage<T>
        {
            // exactly CalculateSize() bytes: more throws, fewer leaves a zero tag that reading refuses
            byte[] bytes = new byte[message.CalculateSize()];
            // The stream starts writing at index 0 of the given array.
            message.WriteTo(new CodedOutputStream(bytes));
            return bytes;
        }

        /// <summary>
        /// Values sit at the edges: ulong.MaxValue minus the seed, an empty string and a CJK
        /// string, a negative 64-bit value, long.MaxValue, int.MinValue, and a byte of 255.
        /// </summary>
        static void Fill(ref DBStatisticsData data, int seed)
        {
            data.LastDailyTime = ulong.MaxValue - (ulong)seed;
            data.Message.SetString("message " + seed);
            data.MessageList.Add("first");
            // The empty string must still take a list slot and come back as an entry.
            data.MessageList.Add("");
            data.MessageList.Add("中文字符串");
            data.Daily.Add(new DBIDValue { Id = seed, Value = -10000000000L });
            data.Daily.Add(new DBIDValue { Id = -1 });
            data.Buffer.Add(0);
            data.Buffer.Add(255);
            data.Weekly.LastWeeklyTime = long.MaxValue;
            data.Weekly.Prop1.Id = int.MinValue;
            data.Weekly.Prop1.Value = 300;
            data.LastPlayRoomInfo.Add(int.MaxValue);
            data.LastPlayRoomInfo.Add(-seed);
            data.MsgId = CSMsgID.AccountReq;
            data.Data2.Value = 2;
            data.Data2.Data3.Value = 3;
            // Every multiple of 7 is negated and other elements are scaled by 1000. For example, i
            // = 7 stores -7 and i = 8 stores 8000, which is the value the index-7 check below
            // relies on.
            for (int i = 0; i < 300; i++)
            {
                data.Item.Idarray.Add(i % 7 == 0 ? -i : i * 1000);
            }
        }

        [Fact]
        public void Messages_RoundTripCopyAndClear()
        {
            DBStatisticsData data = new DBStatisticsData();
            Fill(ref data, 5);
            byte[] bytes = Write(ref data);

            DBStatisticsData back = new DBStatisticsData();
            back.ReadFrom(new CodedInputStream(bytes));
            // Both text and bytes are compared, so a field that reads back wrong shows up in at
            // least one of them.
            Assert.Equal(data.ToString(), back.ToString());
            Assert.Equal(bytes, Write(ref back));
            Assert.True(back.MessageList[2].Equals("中文字符串"));
            Assert.Equal(-7, back.Item.Idarray[7]);
            Assert.Equal(-10000000000L, back.Daily[0].Value);

            DBStatisticsData copy = new DBStatisticsData();
            // A copy must encode to the same bytes as its source.
            copy.CopyFrom(ref data);
            Assert.Equal(bytes, Write(ref copy));
            copy.Clear();
            // Clear returns every field to its proto3 default, which is not written, so the size
            // drops to 0.
            Assert.Equal(0, copy.CalculateSize());
            Assert.Equal(new DBStatisticsData().ToString(), copy.ToString());

            // 467 KB: the parser keeps its message on the heap
            DBStatisticsDataArray array = new DBStatisticsDataArray();
            for (int i = 1; i <= 3; i++)
            {
                DBStatisticsData item = new DBStatisticsData();
                Fill(ref item, i);
                // Three filled messages make the array big enough that the parser output shows
                // indexed elements.
                array.List.Add(ref item);
            }
            IStructMessageParser parser = DBStatisticsDataArray.Parser;
            parser.ParseFrom(Write(ref array));
            Assert.Equal(array.ToString(), parser.GetMessageString());
            // Elements are printed with their index, so the third one appears as [2].
            Assert.Contains("[2]:{", parser.GetMessageString());
        }

        [Fact]
        public void UnknownFields_AreSkipped()
        {
            DBIDValue value = new DBIDValue { Id = 5, Value = 6 };
            // 0x96 0x01 decodes as 0x96 & 0x7F = 22 plus 1 << 7 = 128, giving 150. The four
            // entries cover the varint, fixed64, fixed32 and length-delimited wire types.
            byte[] unknown =
            {
                0x18, 0x96, 0x01,                   // field 3, varint 150
                0x21, 1, 2, 3, 4, 5, 6, 7, 8,       // field 4, fixed64
                0x2D, 1, 2, 3, 4,                   // field 5, fixed32
                0x32, 3, (byte)'a', (byte)'b', (byte)'c', // field 6, length-delimited
            };

            DBIDValue back = new DBIDValue();
            // The unknown fields come both before and after the known ones, so skipping must
            // resume at the right byte on either side.
            back.ReadFrom(new CodedInputStream(unknown.Concat(Write(ref value)).Concat(unknown).ToArray()));

            Assert.Equal(5, back.Id);
            Assert.Equal(6, back.Value);
        }

        [Fact]
        public void TruncatedOrMalformedData_Throws()
        {
            DBStatisticsData data = new DBStatisticsData();
            Fill(ref data, 1);
            byte[] bytes = Write(ref data);

            // a cut between two fields is a shorter message; a cut anywhere else must be refused
            int refused = 0;
            for (int cut = 1; cut < bytes.Length; cut++)
            {
                byte[] part = bytes.Take(cut).ToArray();
                DBStatisticsData back = new DBStatisticsData();
                try
                {
                    back.ReadFrom(new CodedInputStream(part));
                    // A read that succeeds must re-encode to exactly the prefix, which only holds
                    // when the cut fell on a field boundary.
                    Assert.Equal(part, Write(ref back));
                }
                catch (InvalidProtocolBufferException)
                {
                    refused++;
                }
            }
            // The loop makes Length - 1 cuts, so this allows fewer than 19 accepted cuts, that is,
            // at most 18 field boundaries.
            Assert.True(refused > bytes.Length - 20);

            // After tag 0x08 (field 1, varint) come eleven varint bytes, one more than the ten a
            // 64-bit varint can take.
            byte[] malformed = { 0x08, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x01 };
            Assert.Throws<InvalidProtocolBufferException>(() => new DBIDValue().ReadFrom(new CodedInputStream(malformed)));
            // Tag 0x00 means field number 0, which protobuf does not allow.
            Assert.Throws<InvalidProtocolBufferException>(() => new DBIDValue().ReadFrom(new CodedInputStream(new byte[] { 0x00, 0x01 })));
            // Tag 0x0F means field 1 with wire type 7, and no wire type 7 is defined.
            Assert.Throws<InvalidProtocolBufferException>(() => new DBIDValue().ReadFrom(new CodedInputStream(new byte[] { 0x0F, 0x01 })));
        }

        [Fact]
        public void StringsAndRepeatedFieldsBeyondTheirBuffers_Throw()
        {
            DBStatisticsData data = new DBStatisticsData();
            // Tag 18 is field 2, length-delimited (2 << 3 | 2), carrying 17 bytes; the expected
            // error names the field as DBStatisticsData.Message.
            byte[] tooLong = new byte[] { 18, 17 }.Concat(Enumerable.Repeat((byte)'a', 17)).ToArray();
            var e = Assert.Throws<InvalidProtocolBufferException>(() => data.ReadFrom(new CodedInputStream(tooLong)));
            Assert.Contains("[DBStatisticsData.Message]", e.Message);

            // 16 chars fit, however many bytes they take
            byte[] wide = System.Text.Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("中文", 8)));
            // The 16 chars take 3 UTF-8 bytes each, so the length is 48, which still fits in one
            // length byte.
            data.ReadFrom(new CodedInputStream(new byte[] { 18, (byte)wide.Length }.Concat(wide).ToArray()));
            Assert.Equal(16, data.Message.Length);

            // Tag 34 is field 4, length-delimited. Five empty entries must overflow its repeated
            // container.
            byte[] fiveDaily = Enumerable.Repeat(new byte[] { 34, 0 }, 5).SelectMany(b => b).ToArray();
            Assert.Throws<InvalidProtocolBufferException>(() => new DBStatisticsData().ReadFrom(new CodedInputStream(fiveDaily)));
            // Tag 26 is field 3, length-delimited. Nine one-char strings must overflow its
            // repeated string field.
            byte[] nineStrings = Enumerable.Repeat(new byte[] { 26, 1, (byte)'s' }, 9).SelectMany(b => b).ToArray();
            Assert.Throws<InvalidProtocolBufferException>(() => new DBStatisticsData().ReadFrom(new CodedInputStream(nineStrings)));
            // Tag 42 is field 5, length-delimited, with 17 bytes, more than its buffer is expected
            // to take.
            byte[] seventeenBytes = new byte[] { 42, 17 }.Concat(new byte[17]).ToArray();
            Assert.Throws<InvalidProtocolBufferException>(() => new DBStatisticsData().ReadFrom(new CodedInputStream(seventeenBytes)));
        }

        [Fact]
        public void Containers_AddGetRemoveCopy()
        {
            RepeatedInt_8 ints = new RepeatedInt_8();
            // This fills the container to MaxCount, so the next Add and every index from 8 upward,
            // or below 0, must throw.
            for (int i = 0; i < RepeatedInt_8.MaxCount; i++)
            {
                ints.Add(i * 10);
            }
            Assert.Throws<ArgumentOutOfRangeException>(() => ints.Add(80));
            Assert.Throws<ArgumentOutOfRangeException>(() => ints.Get(8));
            Assert.Throws<ArgumentOutOfRangeException>(() => ints[-1]);
            Assert.Throws<ArgumentOutOfRangeException>(() => ints.RemoveAt(8));

            // Trace: {0,...,70} becomes {10,20,30,...,70} after RemoveAt(0). Removing the ref to
            // ints[2] drops 30, and removing the ref to a local that equals 10 leaves the list
            // unchanged. The expected string shows that Remove matches by reference, not by value.
            ints.RemoveAt(0);
            ints.Remove(ref ints[2]);
            int outside = 10;
            ints.Remove(ref outside);
            Assert.Equal("{10,20,40,50,60,70,}", ints.ToString());
            Assert.True(ints.Contains(40));
            Assert.False(ints.Contains(30));
            // The indexer returns a ref, so this assignment writes into the container itself.
            ints[0] = 11;
            RepeatedInt_8 copy = new RepeatedInt_8();
            copy.CopyFrom(ref ints);
            Assert.Equal("{11,20,40,50,60,70,}", copy.ToString());
            ints.RemoveAll();
            Assert.Equal(0, ints.GetCount());

            RepeatedDBIDValue_4 daily = new RepeatedDBIDValue_4();
            for (int i = 1; i <= 3; i++)
            {
                daily.Add(new DBIDValue { Id = i });
            }
            // Removing the middle element shifts the later ones down, so Id 3 moves to index 1.
            daily.Remove(ref daily[1]);
            Assert.Equal(2, daily.Count);
            Assert.Equal(3, daily.Get(1).Id);

            RepeatedFixedStructString16_8 strings = new RepeatedFixedStructString16_8();
            strings.Add("a");
            strings.Add("b");
            strings.Add("c");
            strings.RemoveAt(0);
            // After RemoveAt(0) the list is {b,c}, and removing the ref to index 0 leaves only c.
            strings.Remove(ref strings[0]);
            Assert.Equal("{\"c\",}", strings.ToString());

            // The 19-char input is cut to the first 16 chars.
            FixedStructString16 text = new FixedStructString16("0123456789abcdefXYZ");
            Assert.Equal("0123456789abcdef", text.GetString());
            Assert.True(text.Equals("0123456789abcdef"));
            Assert.False(text.Equals("0123456789abcdeX"));
            FixedStructString16 other = new FixedStructString16();
            other.CopyFrom(ref text);
            // Equals on a pointer compares the chars it points to with this string's content.
            Assert.True(other.Equals(text.GetPtr()));
            // SetString with a shorter text sets Length to its char count.
            other.SetString("short");
            Assert.Equal(5, other.Length);
        }

        [Fact]
        public void Parser_ReadsBytesAndNamesTheMessage()
        {
            DBIDValue value = new DBIDValue { Id = 42, Value = -7 };
            IStructMessageParser parser = DBIDValue.Parser;
            // The clone parses into its own message, so changing Id before its parse leaves the
            // original parser showing 42.
            IStructMessageParser clone = parser.Clone();

            parser.ParseFrom(Write(ref value));
            value.Id = 1;
            clone.ParseFrom(Write(ref value));

            Assert.Equal("DBIDValue", parser.GetMessageName());
            // Exact format: braces, a two-space indent, commas between fields, and " }" closing
            // the last field.
            Assert.Equal("{\n  Id : 42,\n  Value : -7 }\n", parser.GetMessageString());
            Assert.Contains("Id : 1,", clone.GetMessageString());
        }

        [Fact]
        public void ToString_IndentsNestedMessages()
        {
            TwoLevelData data = new TwoLevelData { Value = 1 };
            data.Data3.Value = 2;

            // The expected text shows the nested message's lines indented one level deeper, with
            // the outer closing brace on its own line.
            Assert.Equal("{\n  Value : 1,\n  Data3 : {\n    Value : 2 }\n   }\n", data.ToString());
        }

        [Fact]
        public void BytesMallocCache_HandsOutFreedArraysAgain()
        {
            BytesMallocCache cache = BytesMallocCache.Instance;
            byte[] bytes = cache.Malloc(300);
            // The requested 300 bytes are rounded up to a 512-byte array.
            Assert.Equal(512, bytes.Length);
            cache.Free(bytes);
            // A request for 400 also falls in the 512 size, so the freed array is handed out
            // again.
            Assert.Same(bytes, cache.Malloc(400));

            // Large requests get an array of the exact length, and freeing it does not make the
            // next request of that size reuse it.
            byte[] large = cache.Malloc(70000);
            Assert.Equal(70000, large.Length);
            cache.Free(large);
            Assert.NotSame(large, cache.Malloc(70000));
        }
    }
}
