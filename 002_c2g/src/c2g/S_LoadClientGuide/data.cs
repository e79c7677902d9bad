/*
 * Carries a group id and two string fields under tags 1 to 3. Each is optional and is left off the
 * wire when it equals its declared default.
 */
namespace c2g.S_LoadClientGuide
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    /// <summary>
    /// Zero is the declared default, so a group id of 0 is not sent and reads back as 0. Any other
    /// value is written as a plain varint.
    /// </summary>
    private int _groupId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
    /// <summary>
    /// Both list fields are single strings, not repeated fields, and nothing inside them is parsed
    /// here. Empty strings are not written.
    /// </summary>
    private string _finishList = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"finishList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string finishList
    {
      get { return _finishList; }
      set { _finishList = value; }
    }
    private string _triggerList = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"triggerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string triggerList
    {
      get { return _triggerList; }
      set { _triggerList = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
