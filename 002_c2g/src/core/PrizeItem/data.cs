/*
 * Defines a message of two optional 32-bit integers, uniformId at tag 1 and number at tag 2.
 */
namespace core.PrizeItem
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _uniformId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uniformId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uniformId
    {
      get { return _uniformId; }
      set { _uniformId = value; }
    }
    /// <summary>
    /// number defaults to zero and is not written when zero; a negative number is accepted by the
    /// setter and encoded as a ten-byte varint.
    /// </summary>
    private int _number = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
