// The Clear() that StatisticsData.cs calls on the messages of game_cs.proto
// (protoc no longer writes it into GameCs.cs).
namespace Google.Protobuf.WellKnownTypes {

  public sealed partial class DBStatWeekly {
    public void Clear() {
      lastWeeklyTime_ = 0L;
      prop1_ = null;
      _unknownFields = null;
    }
  }

  public sealed partial class TwoLevelData {
    public void Clear() {
      value_ = 0;
      data3_ = null;
      _unknownFields = null;
    }
  }

  public sealed partial class EmtpyStruct {
    public void Clear() {
      _unknownFields = null;
    }
  }
}
