/*
 * Carries one required core.ProtoEnum.KickOutType, ko, as protobuf field 1.
 */
namespace c2g.S_Kickout
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.KickOutType _ko;
    /// <summary>
    /// IsRequired keeps ko in the output even when it holds the enum's zero member, so the field is
    /// present in every message this class writes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ko", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.KickOutType ko
    {
      get { return _ko; }
      set { _ko = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
