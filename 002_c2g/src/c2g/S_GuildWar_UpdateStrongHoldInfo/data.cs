/*
 * Holds one optional core.GuildStrongHold.data message, field 1, for protobuf-net serialization.
 */
namespace c2g.S_GuildWar_UpdateStrongHoldInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A null holdInfo is omitted from the output, and input lacking field 1 leaves it null, so
    /// callers must check it before use.
    /// </summary>
    private core.GuildStrongHold.data _holdInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"holdInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildStrongHold.data holdInfo
    {
      get { return _holdInfo; }
      set { _holdInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
