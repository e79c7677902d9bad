/*
 * Carries one required core.ProtoEnum.GuildWorshipResult as protobuf field 1, encoded as a varint.
 */
namespace c2g.S_GuildWorship
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GuildWorshipResult _reason;
    /// <summary>
    /// IsRequired keeps reason in the output even when it holds the enum's zero value, unlike the
    /// optional fields in this document that drop their defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GuildWorshipResult reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
