/*
 * Carries one optional int, giftid, as protobuf field 1.
 */
namespace c2g.S_KRPopupGiftBuySuccess
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// A giftid of 0 equals DefaultValue and is not written, so reading an empty message also
    /// yields 0; other values are varint-encoded.
    /// </summary>
    private int _giftid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"giftid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int giftid
    {
      get { return _giftid; }
      set { _giftid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
