/*
 * Protobuf-net message giving an optional integer storeType alongside a repeated list of
 * StoreGoodsInfo records, in fields 1 and 2.
 */
namespace c2g.S_StoreGoodsList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _storeType = default(int);
    /// <summary>
    /// Zero matches DefaultValue and is not written, so a missing field 1 and an explicit zero look
    /// the same to the reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"storeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int storeType
    {
      get { return _storeType; }
      set { _storeType = value; }
    }
    /// <summary>
    /// Getter-only; items are added rather than assigned, and each is written as a nested message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.StoreGoodsInfo.data> _list = new global::System.Collections.Generic.List<core.StoreGoodsInfo.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.StoreGoodsInfo.data> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
