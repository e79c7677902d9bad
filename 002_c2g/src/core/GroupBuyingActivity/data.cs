/*
 * Describes one group-buying offer as a protobuf message. gid, name, price, sold, max, purchase
 * and a string icon are optional scalars at fields 1 to 7. goods (core.UniformItem.data) and bonus
 * (core.GroupBuyingBonus.data) are repeated fields 8 and 9. Values of 0 and the empty string are
 * skipped when writing, and list elements are written one nested entry each, in list order.
 */
namespace core.GroupBuyingActivity
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _gid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gid
    {
      get { return _gid; }
      set { _gid = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _sold = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sold
    {
      get { return _sold; }
      set { _sold = value; }
    }
    /// <summary>
    /// sold, max and purchase are independent ints. The class never compares sold with max or
    /// clamps either one, so any combination, including sold above max, is stored and sent as
    /// given.
    /// </summary>
    private int _max = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max
    {
      get { return _max; }
      set { _max = value; }
    }
    private int _purchase = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"purchase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int purchase
    {
      get { return _purchase; }
      set { _purchase = value; }
    }
    /// <summary>
    /// icon is a string here, unlike the int icon fields in other messages, so it travels as
    /// length-delimited text under tag 0x3A.
    /// </summary>
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// goods and bonus are created with the object and have no setters, so they are never null; a
    /// read appends elements and leaves any existing ones in place.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _goods = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(8, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> goods
    {
      get { return _goods; }
    }
    /// <summary>
    /// Each bonus element carries its own nested bonusGoods list, so this message can hold lists
    /// within lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GroupBuyingBonus.data> _bonus = new global::System.Collections.Generic.List<core.GroupBuyingBonus.data>();
    [global::ProtoBuf.ProtoMember(9, Name=@"bonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GroupBuyingBonus.data> bonus
    {
      get { return _bonus; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
