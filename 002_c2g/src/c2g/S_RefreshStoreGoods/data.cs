/*
 * Protobuf-net message with a bool success at tag 1 and two ints, storeType at tag 2 and
 * currentRefreshTimes at tag 3. Every field is optional and skipped when it equals its default, so
 * a message whose fields all hold their defaults encodes to zero bytes.
 */
namespace c2g.S_RefreshStoreGoods
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// False is the default and is omitted; readers get false both when it was sent as false and
    /// when it was missing.
    /// </summary>
    private bool _success = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    /// <summary>
    /// Varint encoded; a storeType of 0 is not written and reads back as 0.
    /// </summary>
    private int _storeType = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int storeType
    {
      get { return _storeType; }
      set { _storeType = value; }
    }
    /// <summary>
    /// Same default rule as storeType: 0 is skipped on write and restored from this initializer on
    /// read, so a receiver cannot tell zero refreshes from an absent field.
    /// </summary>
    private int _currentRefreshTimes = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"currentRefreshTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currentRefreshTimes
    {
      get { return _currentRefreshTimes; }
      set { _currentRefreshTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
