// Replies of FriendMercenaryMgr.
namespace c2g.S_QueryMercenaryCards
{
  /// <summary>
  /// A reply with two card lists and two int settings.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, Name=@"friendCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.MercenaryCardInfo.data> friendCards { get { return _friendCards; } }
    private readonly global::System.Collections.Generic.List<core.MercenaryCardInfo.data> _friendCards = new global::System.Collections.Generic.List<core.MercenaryCardInfo.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"recommendCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.MercenaryCardInfo.data> recommendCards { get { return _recommendCards; } }
    private readonly global::System.Collections.Generic.List<core.MercenaryCardInfo.data> _recommendCards = new global::System.Collections.Generic.List<core.MercenaryCardInfo.data>();
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"givePer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int givePer { get; set; }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cd { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

namespace c2g.S_HireMercenary
{
  /// <summary>
  /// A reply holding a status enum and one int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret { get; set; }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cid { get; set; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
