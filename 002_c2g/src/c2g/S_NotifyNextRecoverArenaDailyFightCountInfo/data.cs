/*
 * Carries one optional integer, remainTime, under tag 1.
 */
namespace c2g.S_NotifyNextRecoverArenaDailyFightCountInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// 0 is the default and is not written, so a receiver that reads no tag also gets 0. A negative
    /// value takes ten varint bytes.
    /// </summary>
    private int _remainTime;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
