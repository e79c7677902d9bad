/*
 * Defines a protobuf-net message contract named data with a required
 * core.ProtoEnum.GeneralErrorResult ret on tag 1, an optional int myRank on tag 2 and a repeated
 * list of core.QLUActivityRank.data messages on tag 3.
 */
namespace c2g.S_QuickenLevelUpRankList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.ProtoEnum.GeneralErrorResult _ret;
    private int _myRank;
    /// <summary>
    /// Readonly list filled through the rankList getter by appending each decoded entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.QLUActivityRank.data> _rankList = new global::System.Collections.Generic.List<core.QLUActivityRank.data>();
    /// <summary>
    /// Required, so ret is always written, even at the enum's zero value, unlike myRank, which is
    /// dropped when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"rankList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.QLUActivityRank.data> rankList
    {
      get { return _rankList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
