/*
 * Defines a protobuf-net message contract named data with a required
 * core.ProtoEnum.GeneralErrorResult ret on tag 1, a repeated list of
 * core.TreasureHuntActivity.huntRankPlayer on tag 2 and an optional int myRank on tag 3.
 */
namespace c2g.S_QueryTreasureHuntRank
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.ProtoEnum.GeneralErrorResult _ret;
    private readonly global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankPlayer> _ranks = new global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankPlayer>();
    private int _myRank;
    /// <summary>
    /// IsRequired with no DefaultValue means ret is written on every serialization, even when it
    /// holds the enum's zero value. TwosComplement encodes the enum's underlying number as a
    /// varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TreasureHuntActivity.huntRankPlayer> ranks
    {
      get { return _ranks; }
    }
  
    /// <summary>
    /// A myRank of 0 is its DefaultValue and is omitted, so a reader cannot tell an explicit 0 from
    /// an absent field.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
