/*
 * Protobuf-net message holding one optional nested core.TJArenaInfo.data at tag 1.
 */
namespace c2g.S_RefreshTJArenaPanel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Null means tag 1 is not written; a reader that gets no arena field sees null here, so
    /// callers must null-check before use.
    /// </summary>
    private core.TJArenaInfo.data _arena = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"arena", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.TJArenaInfo.data arena
    {
      get { return _arena; }
      set { _arena = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
