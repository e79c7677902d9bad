/*
 * A protobuf-net contract wrapping one nested core.PlayerIcon.data message, named picon, as field
 * 1.
 */
namespace c2g.S_AddPlayerIcon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Picon defaults to null, which matches DefaultValue(null), so an unset icon sends nothing and
    /// reads back as null.
    /// </summary>
    private core.PlayerIcon.data _picon = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"picon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.PlayerIcon.data picon
    {
      get { return _picon; }
      set { _picon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
