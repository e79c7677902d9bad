/*
 * Carries the outcome of an enhance step as three optional ints: result, enhanceLevel and
 * oldEnhanceLevel under field numbers 1 to 3, with any value of 0 left off the wire.
 */
namespace core.EnhanceEquipInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// An enhanceLevel of 7 encodes as the bytes 0x10 0x07.
    /// </summary>
    private int _enhanceLevel = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enhanceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int enhanceLevel
    {
      get { return _enhanceLevel; }
      set { _enhanceLevel = value; }
    }
    /// <summary>
    /// Nothing here links oldEnhanceLevel to enhanceLevel; each is set on its own, and a reader
    /// sees 0 for either one that was not sent.
    /// </summary>
    private int _oldEnhanceLevel = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"oldEnhanceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int oldEnhanceLevel
    {
      get { return _oldEnhanceLevel; }
      set { _oldEnhanceLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
