/*
 * Carries one required activity-info message plus two repeated message lists, serialized by
 * protobuf-net under tags 1 to 3. The lists are created once and have no setters, so
 * deserialization appends into them. An empty list puts nothing on the wire.
 */
namespace c2g.S_LevelTowerActivityInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.LTActivityInfo.data _info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.LTActivityInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Tag 2 is repeated, and each element is written as its own length-prefixed sub-message. Order
    /// is kept, but a receiver cannot tell an empty list from an absent one.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.LTReward.data> _rewards = new global::System.Collections.Generic.List<core.LTReward.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.LTReward.data> rewards
    {
      get { return _rewards; }
    }
  
    private readonly global::System.Collections.Generic.List<core.FGActivityAward.data> _rankRewards = new global::System.Collections.Generic.List<core.FGActivityAward.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rankRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.FGActivityAward.data> rankRewards
    {
      get { return _rankRewards; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
