/*
 * Carries four optional integers under tags 1 to 4: a goods id, a count, a remaining time and a
 * unique id.
 */
namespace c2g.S_NotifyTimeLimitGoods
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// All four default to 0, which protobuf-net skips on write, so a receiver reads 0 for any
    /// field that was zero or missing. A count of 0 therefore produces the same bytes as no count
    /// at all.
    /// </summary>
    private int _goodsId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsId
    {
      get { return _goodsId; }
      set { _goodsId = value; }
    }
    private int _goodsCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsCount
    {
      get { return _goodsCount; }
      set { _goodsCount = value; }
    }
    private int _timeLeft;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeLeft
    {
      get { return _timeLeft; }
      set { _timeLeft = value; }
    }
    /// <summary>
    /// uniqueId is an int like the others and is sent as a varint. Values up to 127 take one byte
    /// after the tag, and negative values take ten.
    /// </summary>
    private int _uniqueId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uniqueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uniqueId
    {
      get { return _uniqueId; }
      set { _uniqueId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
