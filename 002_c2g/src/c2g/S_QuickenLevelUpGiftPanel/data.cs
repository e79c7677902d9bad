/*
 * Defines a protobuf-net message contract named data with two required nested messages, each
 * written length-delimited: info as core.QLUActivityInfo.data on tag 1 and award as
 * core.QLUActivityAward.data on tag 2. Both fields start null and are set only through their
 * properties, by the caller or by deserialization.
 */
namespace c2g.S_QuickenLevelUpGiftPanel
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private core.QLUActivityInfo.data _info;
    private core.QLUActivityAward.data _award;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.QLUActivityInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public core.QLUActivityAward.data award
    {
      get { return _award; }
      set { _award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
