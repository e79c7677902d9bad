/*
 * Holds the state of an endless level run for protobuf-net: flags, counters, two repeated int
 * lists and a sweep range, as fields 1 to 14. The scalars are optional and skipped on write at 0
 * or false. The two lists are getter-only, filled by appending and written element by element. An
 * instance fresh from the constructor serializes to an empty message.
 */
namespace core.EndlessLevelInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private bool _waitSweepReward = default(bool);
    /// <summary>
    /// A bool, so true is written as tag byte 0x08 then 0x01, and false is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"waitSweepReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool waitSweepReward
    {
      get { return _waitSweepReward; }
      set { _waitSweepReward = value; }
    }
    private int _isDead = default(int);
    /// <summary>
    /// isDead is an int flag, not a bool: 0 is left out, and any other value is written as a
    /// varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isDead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isDead
    {
      get { return _isDead; }
      set { _isDead = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _stars = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The list is not packed, so stars {3, 1} encodes as 0x18 0x03 0x18 0x01, one tag per element.
    /// An empty list writes nothing, and decoding appends to the current contents.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> stars
    {
      get { return _stars; }
    }
    private readonly global::System.Collections.Generic.List<int> _buffIds = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// buffIds follows the same repeated rule, with tag byte 0x20 before each element. Clear it
    /// before decoding into a reused instance, or the old ids stay.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"buffIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> buffIds
    {
      get { return _buffIds; }
    }
    private int _currentLevel = default(int);
    /// <summary>
    /// currentLevel and level are separate fields 5 and 6. Both drop 0 on write, so a level of 0
    /// cannot be sent as a distinct value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currentLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentLevel
    {
      get { return _currentLevel; }
      set { _currentLevel = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _resetCount = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"resetCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int resetCount
    {
      get { return _resetCount; }
      set { _resetCount = value; }
    }
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _useTime = default(int);
    /// <summary>
    /// useTime is an int whose unit this class does not fix. A negative value takes ten bytes as a
    /// sign-extended varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"useTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int useTime
    {
      get { return _useTime; }
      set { _useTime = value; }
    }
    private bool _sweepStatus = default(bool);
    /// <summary>
    /// sweepStatus true is sent as tag byte 0x50 then 0x01. False sends nothing, which reads the
    /// same as a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"sweepStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool sweepStatus
    {
      get { return _sweepStatus; }
      set { _sweepStatus = value; }
    }
    private int _sweepRemainTime = default(int);
    /// <summary>
    /// A sweepRemainTime of 0 is left out and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sweepRemainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sweepRemainTime
    {
      get { return _sweepRemainTime; }
      set { _sweepRemainTime = value; }
    }
    private int _currentSweepLevel = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"currentSweepLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentSweepLevel
    {
      get { return _currentSweepLevel; }
      set { _currentSweepLevel = value; }
    }
    private int _beginSweepLevel = default(int);
    /// <summary>
    /// beginSweepLevel and endSweepLevel, fields 13 and 14, bound the sweep range. This class does
    /// not check that begin is at most end, or that currentSweepLevel lies between them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"beginSweepLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int beginSweepLevel
    {
      get { return _beginSweepLevel; }
      set { _beginSweepLevel = value; }
    }
    private int _endSweepLevel = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"endSweepLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endSweepLevel
    {
      get { return _endSweepLevel; }
      set { _endSweepLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
