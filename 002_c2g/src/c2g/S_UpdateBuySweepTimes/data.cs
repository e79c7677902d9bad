/*
 * Protobuf message carrying one optional int count under tag 1. A zero count is not written and
 * reads back as zero.
 */
namespace c2g.S_UpdateBuySweepTimes
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Encoded as a plain varint, so a negative value would take ten bytes on the wire.
    /// </summary>
    private int _buyTimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int buyTimes
    {
      get { return _buyTimes; }
      set { _buyTimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
