/*
 * Protobuf-net message of two optional flags, over and isFirstTime, each written as a one-byte
 * varint only when true.
 */
namespace c2g.S_FightPowerCompeteClose
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// false matches the DefaultValue and is omitted, so an all-false instance serializes to zero
    /// bytes; over = true becomes 0x08 0x01.
    /// </summary>
    private bool _over = default(bool);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"over", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool over
    {
      get { return _over; }
      set { _over = value; }
    }
    /// <summary>
    /// Field 2: isFirstTime = true is sent as 0x10 0x01, and a missing field reads back as false.
    /// </summary>
    private bool _isFirstTime = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isFirstTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isFirstTime
    {
      get { return _isFirstTime; }
      set { _isFirstTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
