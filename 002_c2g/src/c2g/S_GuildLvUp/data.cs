/*
 * Protobuf-net message carrying one required result of the GuildUpgradeResult enum rather than
 * GeneralErrorResult; it is always written as varint field 1.
 */
namespace c2g.S_GuildLvUp
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GuildUpgradeResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GuildUpgradeResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Extension storage for unknown fields, lazily created by protobuf-net.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
