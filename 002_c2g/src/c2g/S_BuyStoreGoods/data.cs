/*
 * Protobuf-net message reporting a StoreBuyResult (field 1, always written) along with three
 * optional integers named storeType, goodsIdx and goodsCount. The serializer encodes and decodes
 * the fields through the properties, and unknown fields ride along in the extension object.
 */
namespace c2g.S_BuyStoreGoods
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required member: it is written even when it holds the enum's zero value, unlike the int
    /// members below, which are dropped at 0.
    /// </summary>
    private core.ProtoEnum.StoreBuyResult _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.StoreBuyResult res
    {
      get { return _res; }
      set { _res = value; }
    }
    private int _storeType = default(int);
    /// <summary>
    /// TwosComplement is plain varint encoding: 0 is omitted as the default, 5 takes one byte, and
    /// a negative value such as -1 takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int storeType
    {
      get { return _storeType; }
      set { _storeType = value; }
    }
    private int _goodsIdx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsIdx
    {
      get { return _goodsIdx; }
      set { _goodsIdx = value; }
    }
    private int _goodsCount = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsCount
    {
      get { return _goodsCount; }
      set { _goodsCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
