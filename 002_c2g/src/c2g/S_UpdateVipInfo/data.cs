/*
 * Protobuf message with two optional int fields and a repeated list of bools. The ints are varints
 * under tags 1 and 2, and the bool list goes under tag 3.
 */
namespace c2g.S_UpdateVipInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Zero is the default and is not written, so level 0 and a missing level read back alike.
    /// </summary>
    private int _vipLevel = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    /// <summary>
    /// A 32-bit int, so it is bounded by the int range. Zero is skipped on write.
    /// </summary>
    private int _totalRecharge = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"totalRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int totalRecharge
    {
      get { return _totalRecharge; }
      set { _totalRecharge = value; }
    }
    /// <summary>
    /// Not packed, so each flag is its own tag-3 entry of one tag byte and one value byte; three
    /// flags take six bytes. Order is kept, so an index in the list lines up with the sender's
    /// order. The list is filled in place on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _buyGiftStatus = new global::System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMember(3, Name=@"buyGiftStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> buyGiftStatus
    {
      get { return _buyGiftStatus; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
