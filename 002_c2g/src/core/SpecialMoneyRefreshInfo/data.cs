/*
 * Reports refresh state for one core.ProtoEnum.MoneyRefreshType as a protobuf-net message. The
 * type is the only required member; four optional integers carry buyTimes and three counters whose
 * names end in Sec. The class leaves any relation between those counters to its callers.
 */
namespace core.SpecialMoneyRefreshInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.MoneyRefreshType _type;
    /// <summary>
    /// IsRequired = true makes protobuf-net write the type every time, even when it holds the
    /// enum's zero value, and there is no DefaultValue to skip it. The enum goes out as its
    /// underlying integer in varint form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.MoneyRefreshType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _buyTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyTimes
    {
      get { return _buyTimes; }
      set { _buyTimes = value; }
    }
    private int _nextRefeshTimeRemainSec = default(int);
    /// <summary>
    /// A zero here is not sent, so a receiver cannot tell zero from an absent field. A negative
    /// value costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextRefeshTimeRemainSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextRefeshTimeRemainSec
    {
      get { return _nextRefeshTimeRemainSec; }
      set { _nextRefeshTimeRemainSec = value; }
    }
    private int _fullActivityRemainTimeSec = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fullActivityRemainTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fullActivityRemainTimeSec
    {
      get { return _fullActivityRemainTimeSec; }
      set { _fullActivityRemainTimeSec = value; }
    }
    private int _refreshInternalSec = default(int);
    /// <summary>
    /// refreshInternalSec is stored on its own and is not used here to derive
    /// nextRefeshTimeRemainSec.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refreshInternalSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int refreshInternalSec
    {
      get { return _refreshInternalSec; }
      set { _refreshInternalSec = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
