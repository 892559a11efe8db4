/*
 * Fills one DBStatisticsData struct with a value in every field and writes it with
 * CodedOutputStream. The bytes are parsed with the Google.Protobuf generated class, serialized
 * again, and read back into a second struct. Run returns 0 only when both structs convert through
 * ToClass to messages equal to the parsed one and the two byte arrays match; it returns 1
 * otherwise or on any exception. The data includes negative numbers and a non-ASCII string so that
 * sign-extended varints and multibyte UTF-8 are exercised.
 */
using System;
using Google.Protobuf;
using G = Google.Protobuf.WellKnownTypes;

namespace ProtoCSStruct
{
    /// <summary>
    /// ProtoCSStruct test: DBStatisticsData from the struct to the Google.Protobuf class and back
    /// </summary>
    public static class WireCompatibilityCheck
    {
        public static int Run()
        {
            DBStatisticsData data = new DBStatisticsData();
            data.LastDailyTime = 1607000000000UL;
            data.Message.SetString("struct message");
            data.MessageList.Add("first");
            data.MessageList.Add("第二个");
            data.Daily.Add(new DBIDValue { Id = 1, Value = 100 });
            data.Daily.Add(new DBIDValue { Id = -2, Value = -200 });
            data.Buffer.Add(0);
            data.Buffer.Add(255);
            data.Weekly.LastWeeklyTime = 3000000000L;
            data.Weekly.Prop1.Id = 3;
            data.Weekly.Prop1.Value = 300;
            data.LastPlayRoomInfo.Add(7);
            data.LastPlayRoomInfo.Add(-8);
            data.MsgId = CSMsgID.AccountRes;
            data.Data2.Value = 10;
            data.Data2.Data3.Value = 11;
            data.Item.Idarray.Add(1000);
            data.Item.Idarray.Add(-1);
            try
            {
                // CodedOutputStream writes into this array without growing it, so a size too small
                // throws while writing and ends in the catch below.
                byte[] structBytes = new byte[data.CalculateSize()];
                data.WriteTo(new CodedOutputStream(structBytes));
                G.DBStatisticsData message = G.DBStatisticsData.Parser.ParseFrom(structBytes);
                byte[] classBytes = message.ToByteArray();
                DBStatisticsData back = new DBStatisticsData();
                back.ReadFrom(new CodedInputStream(classBytes));
                Console.WriteLine("struct: " + back.ToString());
                Console.WriteLine("class: " + message.ToString());
                // Equals on generated messages compares them field by field. The byte comparison
                // further requires both writers to emit fields in the same order with the same
                // encodings.
                bool agree = ToClass(ref data).Equals(message) && ToClass(ref back).Equals(message)
                    && structBytes.AsSpan().SequenceEqual(classBytes);
                Console.WriteLine(agree ? "struct and class agree" : "struct and class disagree");
                return agree ? 0 : 1;
            }
            catch (Exception e)
            {
                // Any failure, whether in writing, parsing or reading back, is reported as
                // disagreement and returns 1.
                Console.WriteLine("struct and class disagree: " + e.Message);
                return 1;
            }
        }

        static G.DBStatisticsData ToClass(ref DBStatisticsData data)
        {
            // Scalar and nested fields are set in the initializer. Repeated fields are filled
            // afterwards because generated repeated properties only have getters. Item is created
            // here so that its Idarray can be added to below.
            G.DBStatisticsData message = new G.DBStatisticsData
            {
                LastDailyTime = data.LastDailyTime,
                Message = data.Message.GetString(),
                Weekly = new G.DBStatWeekly
                {
                    LastWeeklyTime = data.Weekly.LastWeeklyTime,
                    Prop1 = new G.DBIDValue { Id = data.Weekly.Prop1.Id, Value = data.Weekly.Prop1.Value }
                },
                MsgId = (G.CSMsgID)data.MsgId,
                Data2 = new G.TwoLevelData { Value = data.Data2.Value, Data3 = new G.ThreeLevelData { Value = data.Data2.Data3.Value } },
                Item = new G.DBItem()
            };
            for (int i = 0; i < data.MessageList.Count; i++)
            {
                message.MessageList.Add(data.MessageList[i].GetString());
            }
            for (int i = 0; i < data.Daily.Count; i++)
            {
                message.Daily.Add(new G.DBIDValue { Id = data.Daily[i].Id, Value = data.Daily[i].Value });
            }
            // The bytes are copied one at a time into an array for ByteString.CopyFrom; an empty
            // Buffer gives an empty ByteString.
            byte[] buffer = new byte[data.Buffer.Count];
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = data.Buffer[i];
            }
            message.Buffer = ByteString.CopyFrom(buffer);
            for (int i = 0; i < data.LastPlayRoomInfo.Count; i++)
            {
                message.LastPlayRoomInfo.Add(data.LastPlayRoomInfo[i]);
            }
            // Both Idarray values are copied, including -1, so the negative-value encoding is
            // compared as well.
            for (int i = 0; i < data.Item.Idarray.Count; i++)
            {
                message.Item.Idarray.Add(data.Item.Idarray[i]);
            }
            return message;
        }
    }
}
