/*
 * Protobuf message carrying an int storeType, an optional store goods entry and an int goodsIdx.
 * The ints are varints under tags 1 and 3, and the entry is a length-prefixed nested message under
 * tag 2. Every field is optional and omitted at its default.
 */
namespace c2g.S_UpdateStoreGoodsInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is the default and not written, so a storeType of 0 and a missing storeType read back
    /// the same.
    /// </summary>
    private int _storeType = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int storeType
    {
      get { return _storeType; }
      set { _storeType = value; }
    }
    /// <summary>
    /// Null is the default. When null, tag 2 is skipped, and a reader that finds no tag 2 leaves
    /// this null, so check before use.
    /// </summary>
    private core.StoreGoodsInfo.data _info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.StoreGoodsInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Zero is not written, so an index of 0 cannot be told apart from an absent index on the
    /// receiving side.
    /// </summary>
    private int _goodsIdx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsIdx
    {
      get { return _goodsIdx; }
      set { _goodsIdx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
