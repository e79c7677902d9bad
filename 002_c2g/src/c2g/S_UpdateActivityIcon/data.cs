/*
 * Protobuf message with an optional int activity and a required icon show type. Both use two's
 * complement varint encoding.
 */
namespace c2g.S_UpdateActivityIcon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A zero activity is treated as the default and is not written, so zero and an absent field
    /// read back the same.
    /// </summary>
    private int _activity = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    /// <summary>
    /// Marked required and given no DefaultValue attribute, so protobuf-net writes this enum on
    /// every serialization, even when it holds its zero value.
    /// </summary>
    private core.ProtoEnum.IconShowType _ist;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.IconShowType ist
    {
      get { return _ist; }
      set { _ist = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
