/*
 * A protobuf-net message that holds an integer awardID, a repeated list of core.UniformItem.data
 * entries and two integer prices, tags 1 to 4. Reading fills the list in place, since the property
 * has no setter.
 */
namespace core.VipActivityAward
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _awardID = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awardID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int awardID
    {
      get { return _awardID; }
      set { _awardID = value; }
    }
    /// <summary>
    /// Readonly and never null. Deserializing adds to this list rather than replacing it, so
    /// merging into an object that already holds items appends to them. Each item is written as its
    /// own tag 2 entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _itemList = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> itemList
    {
      get { return _itemList; }
    }
    /// <summary>
    /// price and rebatePrice are independent fields, and nothing here relates one to the other or
    /// checks their order.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _rebatePrice = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rebatePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rebatePrice
    {
      get { return _rebatePrice; }
      set { _rebatePrice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
