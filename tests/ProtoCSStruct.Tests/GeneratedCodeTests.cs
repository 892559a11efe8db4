/*
 * Checks that structs generated from the sample schemas survive a write, read and rewrite
 * unchanged, covering nested messages, fixed strings, repeated fields, enums and the extreme
 * values of each integer kind. RoundTrip borrows WireTests.Write, so the buffer is sized by
 * CalculateSize and the byte comparison covers both the size and the encoding.
 */
using System.Runtime.CompilerServices;
using ProtoCSStruct.Generated;
using Xunit;

namespace ProtoCSStruct.Tests
{
    // The generator's output of DBStatisticsData.proto and FieldKinds.proto, written at build time (see the .csproj).
    public class GeneratedCodeTests
    {
        /// <summary>
        /// Equal rewritten bytes show every field was read back into the same encoding, and equal
        /// text shows the readable values agree; the read-back struct is returned so callers can
        /// check single fields.
        /// </summary>
        static T RoundTrip<T>(ref T message) where T : struct, IStructMessage<T>
        {
            byte[] bytes = WireTests.Write(ref message);
            T back = new T();
            back.ReadFrom(new CodedInputStream(bytes));
            Assert.Equal(bytes, WireTests.Write(ref back));
            Assert.Equal(message.ToString(), back.ToString());
            return back;
        }

        [Fact]
        public void GeneratedMessages_RoundTrip()
        {
            Generated.DBStatisticsData data = new Generated.DBStatisticsData();
            data.LastDailyTime = 1;
            data.Message.SetString("generated");
            data.MessageList.Add("x");
            data.Daily.Add(new Generated.DBIDValue { Id = 1, Value = -2 });
            data.Buffer.Add(9);
            data.Weekly.Prop1.Id = 4;
            data.LastPlayRoomInfo.Add(-5);
            data.MsgId = Generated.CSMsgID.AccountReq;
            data.Data2.Data3.Value = 6;
            data.Item.Idarray.Add(-7);
            // A negative element checks that the sign of a repeated int32 survives the trip.
            Assert.Equal(-7, RoundTrip(ref data).Item.Idarray[0]);

            // Each integer kind gets its extreme value, which has the longest varint form for that
            // kind.
            AllKinds kinds = new AllKinds { Count = uint.MaxValue, Total = long.MinValue, Big = ulong.MaxValue, Flag = true, Color = Color.Blue };
            kinds.Colors.Add(Color.Green);
            kinds.Colors.Add(Color.Red);
            kinds.Flags.Add(true);
            kinds.Flags.Add(false);
            // 3000000000 is above int.MaxValue, so it only fits if the repeated field stays
            // unsigned end to end.
            kinds.Counts.Add(3000000000);
            kinds.Totals.Add(-1);
            kinds.Bigs.Add(ulong.MaxValue);
            kinds.Later.Id = -3;
            kinds.Later.Flag = true;
            kinds.Laters.Add(new LaterItem { Id = 8 });
            // A non-ASCII name makes the UTF-8 byte count differ from the char count.
            kinds.Name.SetString("名字");
            AllKinds back = RoundTrip(ref kinds);
            Assert.Equal(Color.Green, back.Colors[0]);
            Assert.False(back.Flags[1]);
            Assert.Equal(8, back.Laters[0].Id);

            // a message field after a bool starts on an 8-byte boundary
            Assert.Equal(Flagged.SizeOf, Unsafe.SizeOf<Flagged>());
        }
    }
}
