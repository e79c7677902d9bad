/*
 * A protobuf-net contract carrying a repeated list of nested core.BossLevelDamageInfo.data
 * messages, named infos, as field 1.
 */
namespace c2g.S_BossLevelDamageList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Readonly and getter-only. Each entry is written as its own length-prefixed tag-1
    /// sub-message, and decoding appends entries to this list in the order they were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.BossLevelDamageInfo.data> _infos = new global::System.Collections.Generic.List<core.BossLevelDamageInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.BossLevelDamageInfo.data> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
