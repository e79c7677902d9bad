/*
 * Describes one lottery grid slot: a grid index, an item id, an item count and a pond number. Each
 * is an optional int written only when non-zero.
 */
namespace core.CLActivityLottery
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _grid = default(int);
    /// <summary>
    /// A grid of 0 is left out on write and reads back as 0, so slot 0 and an unset slot cannot be
    /// told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grid
    {
      get { return _grid; }
      set { _grid = value; }
    }
    private int _itemID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    private int _itemCount = default(int);
    /// <summary>
    /// itemCount is a TwosComplement varint: a count of 3 costs two bytes (tag byte 0x18, value
    /// 0x03), while a negative count costs eleven.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"itemCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int itemCount
    {
      get { return _itemCount; }
      set { _itemCount = value; }
    }
    private int _pondNum = default(int);
    /// <summary>
    /// pondNum is field 4, and decoding relies on that number, not on the name.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pondNum
    {
      get { return _pondNum; }
      set { _pondNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
