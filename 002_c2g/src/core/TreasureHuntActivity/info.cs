/*
 * Gathers one treasure hunt activity into a single protobuf-net message. It holds an aid, title,
 * and begin and end times; the huntNumAward thresholds under tag 5; the huntRankAward bands under
 * tag 6; and the huntedNum and freeNum counters. The nested awards are encoded as length-delimited
 * sub-messages, so the whole tree is read or written in one serializer call.
 */
namespace core.TreasureHuntActivity
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"info")]
  public class info : global::ProtoBuf.IExtensible
  {
    public info() {}

    private int _aid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"aid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aid
    {
      get { return _aid; }
      set { _aid = value; }
    }
    private string _title = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private int _beginTime = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"beginTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginTime
    {
      get { return _beginTime; }
      set { _beginTime = value; }
    }
    private int _endTime = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }
    private readonly global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward> _numAwards = new global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward>();
    /// <summary>
    /// Entries keep their list order on the wire. Nothing here sorts them by num or removes
    /// duplicates, so a receiver sees them exactly as they were added.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"numAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TreasureHuntActivity.huntNumAward> numAwards
    {
      get { return _numAwards; }
    }
    private readonly global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankAward> _rankAwards = new global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankAward>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rankAwards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankAward> rankAwards
    {
      get { return _rankAwards; }
    }
    private int _huntedNum = default(int);
    /// <summary>
    /// huntedNum is stored separately from numAwards. Comparing it with each threshold's num, for
    /// example 7 against a num of 5, is not done in this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"huntedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int huntedNum
    {
      get { return _huntedNum; }
      set { _huntedNum = value; }
    }
    private int _freeNum = default(int);
    /// <summary>
    /// freeNum is a plain optional integer, and nothing here changes it when huntedNum changes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"freeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freeNum
    {
      get { return _freeNum; }
      set { _freeNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
