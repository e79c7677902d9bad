/*
 * Defines one bonus tier for core.GroupBuyingActivity.data: an int count, an int hasGot and a
 * repeated bonusGoods list of core.UniformItem.data, at fields 1 to 3.
 */
namespace core.GroupBuyingBonus
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _count = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// hasGot is an int rather than a bool, so any value is accepted; 0 is left out of the output
    /// and reads back as 0.
    /// </summary>
    private int _hasGot = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hasGot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hasGot
    {
      get { return _hasGot; }
      set { _hasGot = value; }
    }
    /// <summary>
    /// bonusGoods is never null and only grows on deserialization; an empty list adds no bytes to
    /// the message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.UniformItem.data> _bonusGoods = new global::System.Collections.Generic.List<core.UniformItem.data>();
    [global::ProtoBuf.ProtoMember(3, Name=@"bonusGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.UniformItem.data> bonusGoods
    {
      get { return _bonusGoods; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
