/*
 * Protobuf message returning a required error result, an optional 64-bit sid and a repeated list
 * of wash attribute entries. The attributes are nested messages under tag 3, and only the result
 * is written unconditionally.
 */
namespace c2g.S_WashEquip
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required with no DefaultValue attribute, so this enum is always written, even when it holds
    /// zero.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A long varint under tag 2. Zero is skipped, so a sid of 0 and a missing sid read back the
    /// same.
    /// </summary>
    private long _sid = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sid
    {
      get { return _sid; }
      set { _sid = value; }
    }
    /// <summary>
    /// The list is created once and filled in place when read; each entry is a length-prefixed
    /// nested message, written one per element in list order. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.EquipWashAttr.data> _attrs = new global::System.Collections.Generic.List<core.EquipWashAttr.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.EquipWashAttr.data> attrs
    {
      get { return _attrs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
