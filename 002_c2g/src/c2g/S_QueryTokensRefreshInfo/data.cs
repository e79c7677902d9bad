/*
 * Defines a protobuf-net message contract named data with four optional int members on tags 1 to
 * 4. Each is written as a plain varint and left off the wire when 0.
 */
namespace c2g.S_QueryTokensRefreshInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public partial class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private int _buyTimes;
    private int _nextRefeshTimeRemainSec;
    private int _fullActivityRemainTimeSec;
    private int _refreshInternalSec;
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int buyTimes
    {
      get { return _buyTimes; }
      set { _buyTimes = value; }
    }
    /// <summary>
    /// Values up to 127 fit in one varint byte after the key byte, and 128 to 16383 need two, so
    /// 3600 costs three bytes in all. A negative int takes ten bytes plus the key.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextRefeshTimeRemainSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int nextRefeshTimeRemainSec
    {
      get { return _nextRefeshTimeRemainSec; }
      set { _nextRefeshTimeRemainSec = value; }
    }
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fullActivityRemainTimeSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fullActivityRemainTimeSec
    {
      get { return _fullActivityRemainTimeSec; }
      set { _fullActivityRemainTimeSec = value; }
    }
    /// <summary>
    /// Only the tag number 4 appears on the wire, not the Name string. Changing the tag breaks
    /// compatibility with existing peers, while renaming the property does not.
    /// </summary>
    [global::System.ComponentModel.DefaultValueAttribute(0)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"refreshInternalSec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
