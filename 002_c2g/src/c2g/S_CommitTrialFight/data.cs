/*
 * Protobuf-net message numbered 1 to 8: an int trialTypeId, a repeated FightPrize list, the four
 * int counters score, scoreReward, starReward and totalReward, a bool sucess and an int res. Every
 * member except the list is optional and is skipped on serialize when it equals 0 or false. The
 * class does not compute or check totalReward from scoreReward and starReward; each is stored
 * exactly as set.
 */
namespace c2g.S_CommitTrialFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this constructor to create the object, and running it also initializes
    /// _prizeList, so prizeList is not null after deserialize.
    /// </summary>
    public data() {}

    private int _trialTypeId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trialTypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int trialTypeId
    {
      get { return _trialTypeId; }
      set { _trialTypeId = value; }
    }
    private readonly global::System.Collections.Generic.List<core.FightPrize.data> _prizeList = new global::System.Collections.Generic.List<core.FightPrize.data>();
    /// <summary>
    /// The repeated field is not packed: each prize is a separate tag-2 record, so three prizes
    /// produce three length-prefixed entries in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"prizeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FightPrize.data> prizeList
    {
      get { return _prizeList; }
    }
    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _scoreReward = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"scoreReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int scoreReward
    {
      get { return _scoreReward; }
      set { _scoreReward = value; }
    }
    private int _starReward = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"starReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int starReward
    {
      get { return _starReward; }
      set { _starReward = value; }
    }
    private int _totalReward = default(int);
    /// <summary>
    /// A plain stored value: setting scoreReward or starReward does not update it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"totalReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalReward
    {
      get { return _totalReward; }
      set { _totalReward = value; }
    }
    private bool _sucess = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sucess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool sucess
    {
      get { return _sucess; }
      set { _sucess = value; }
    }
    private int _res = default(int);
    /// <summary>
    /// res is varint encoded, and a negative value costs ten bytes on the wire because
    /// TwosComplement does not zigzag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
