/*
 * Carries the outcome of a purchase as seven optional fields: six integers under tags 1, 2 and 4
 * to 7, and a string order id under tag 3. Every field declares its zero or empty value as the
 * default, so protobuf-net writes only fields that differ from it. An instance with every field at
 * zero or empty serializes to no bytes. The wire tags come from the ProtoMember numbers, so
 * renaming a property keeps compatibility but renumbering a tag breaks it.
 */
namespace c2g.S_NotifyBuyCrystalResult
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private int _res;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res
    {
      get { return _res; }
      set { _res = value; }
    }
    private int _goodsId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    /// <summary>
    /// The order id is a string, unlike the integer fields around it, and an empty id is omitted.
    /// </summary>
    private string _orderId = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderId
    {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private int _rechargeCount;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rechargeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rechargeCount
    {
      get { return _rechargeCount; }
      set { _rechargeCount = value; }
    }
    private int _rechargeForfreeCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rechargeForfreeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rechargeForfreeCount
    {
      get { return _rechargeForfreeCount; }
      set { _rechargeForfreeCount = value; }
    }
    /// <summary>
    /// The old and new VIP levels are separate fields. When both are 0, neither appears on the
    /// wire, and a level from 1 to 127 takes one varint byte after its tag.
    /// </summary>
    private int _oldVipLvl;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"oldVipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldVipLvl
    {
      get { return _oldVipLvl; }
      set { _oldVipLvl = value; }
    }
    private int _vipLvl;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"vipLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLvl
    {
      get { return _vipLvl; }
      set { _vipLvl = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
