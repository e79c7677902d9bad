// Requests and replies of OnlineRewardMgr.
namespace c2g.S_OnlineAwardInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// awardId is also field 1 of C_FetchOnlineAward.data below, the only member that message
    /// carries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awardId { get; set; }
    /// <summary>
    /// Optional int; zero is left off the wire, so a missing field and 0 both read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"onlineSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int onlineSeconds { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation: callable only through IExtensible, lazily filling
    /// extensionObject when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.C_FetchOnlineAward
{
  /// <summary>
  /// Its own namespace lets this class share the contract name data with the type above without a
  /// clash.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int awardId { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
