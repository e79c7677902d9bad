/*
 * Protobuf-net message wrapping one repeated field of SettingInfo records, each encoded as a
 * nested message under field 1.
 */
namespace c2g.S_SettingList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Getter-only list; an empty list is not written, and decoding appends into this same
    /// instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.SettingInfo.data> _lst = new global::System.Collections.Generic.List<core.SettingInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lst", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.SettingInfo.data> lst
    {
      get { return _lst; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
