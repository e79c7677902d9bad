/*
 * Protobuf-net message of two optional flags and two optional strings, each left out of the stream
 * while it holds its default. A freshly constructed instance therefore serializes to zero bytes,
 * and any absent field reads back at its initializer.
 */
namespace c2g.S_GetDynamicKey
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// true is written as 0x08 0x01; false, the DefaultValue, is skipped.
    /// </summary>
    private bool _needSign = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"needSign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool needSign
    {
      get { return _needSign; }
      set { _needSign = value; }
    }
    /// <summary>
    /// Field 2 flag with the same rule: only true reaches the wire, as 0x10 0x01.
    /// </summary>
    private bool _needCheatCheck = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"needCheatCheck", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool needCheatCheck
    {
      get { return _needCheatCheck; }
      set { _needCheatCheck = value; }
    }
    /// <summary>
    /// Length-delimited field 3 (tag 0x1A); a five-byte UTF-8 value is sent as 0x1A 0x05 followed
    /// by those five bytes.
    /// </summary>
    private string _dynamicKey = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dynamicKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dynamicKey
    {
      get { return _dynamicKey; }
      set { _dynamicKey = value; }
    }
    /// <summary>
    /// Field 4 uses tag 0x22 with the same length prefix before the UTF-8 bytes.
    /// </summary>
    private string _dynamicCheckKey = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dynamicCheckKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dynamicCheckKey
    {
      get { return _dynamicCheckKey; }
      set { _dynamicCheckKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
