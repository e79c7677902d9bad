/*
 * Groups four optional ints, startTime, endTime, rank and level, with two repeated lists,
 * core.PlayerRankInfo.data in rankList and core.RankPrizeInfo.data in prizeList, under field
 * numbers 1 to 6 of one protobuf-net message. No field is required: each int is omitted at 0 and
 * each list when empty, so a new instance with no extension data writes no bytes.
 */
namespace c2g.S_LevelCompeteInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _startTime = default(int);
    /// <summary>
    /// A 32-bit int, so the value must fit in int's range; a startTime of 0 is not sent and cannot
    /// be told apart from a missing field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int startTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private int _endTime = default(int);
    /// <summary>
    /// Same encoding as startTime: omitted at 0, varint otherwise.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private int _rank = default(int);
    /// <summary>
    /// A rank of 0 is dropped from the output like the other ints here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Readonly and never null; deserializing adds each field-5 entry to this list in the order
    /// received.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.PlayerRankInfo.data> _rankList = new global::System.Collections.Generic.List<core.PlayerRankInfo.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.PlayerRankInfo.data> rankList
    {
      get { return _rankList; }
    }
    /// <summary>
    /// Filled the same way as rankList but from field 6; the two lists are independent and nothing
    /// here ties their lengths together.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.RankPrizeInfo.data> _prizeList = new global::System.Collections.Generic.List<core.RankPrizeInfo.data>();
    [global::ProtoBuf.ProtoMember(6, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.RankPrizeInfo.data> prizeList
    {
      get { return _prizeList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
