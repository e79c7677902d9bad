/*
 * Carries one optional integer under tag 1.
 */
namespace c2g.S_MagicDrawCardLucky
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// The default of 0 is not written. Other values go out as a varint, so a negative value takes
    /// ten bytes and a small positive value such as 1 takes one.
    /// </summary>
    private int _lucky;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lucky", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lucky
    {
      get { return _lucky; }
      set { _lucky = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
