/*
 * Protobuf-net message with an int res at tag 1, an int goodsId at tag 2 and a string orderId at
 * tag 3. All three are optional and each is skipped when equal to its default.
 */
namespace c2g.S_RequestBuyCrystal
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Plain int, not an enum; 0 is omitted on write, so a receiver cannot tell a zero res from an
    /// absent one.
    /// </summary>
    private int _res = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    /// <summary>
    /// Varint encoded; zero is skipped, and a missing field reads back as 0.
    /// </summary>
    private int _goodsId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    /// <summary>
    /// Written as length-prefixed UTF-8; a value matching the declared default is not sent, and the
    /// initializer supplies it on read.
    /// </summary>
    private string _orderId = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
