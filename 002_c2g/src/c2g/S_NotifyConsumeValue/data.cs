/*
 * Carries one optional integer under tag 1.
 */
namespace c2g.S_NotifyConsumeValue
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// A value of 0 is the default, so it is left off the wire and reads back as 0. For example,
    /// 300 is written as two varint bytes after the tag.
    /// </summary>
    private int _consumeValue;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consumeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consumeValue
    {
      get { return _consumeValue; }
      set { _consumeValue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
