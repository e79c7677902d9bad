/*
 * Pairs a repeated list of mail-info messages under tag 1 with an optional success flag under tag
 * 2.
 */
namespace c2g.S_LoadMailList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}
    
    private readonly global::System.Collections.Generic.List<core.MailInfo.data> _mailList = new global::System.Collections.Generic.List<core.MailInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mailList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.MailInfo.data> mailList
    {
      get { return _mailList; }
    }
  
    /// <summary>
    /// False is the default and is skipped on write. So a message with no mail and success false
    /// serializes to zero bytes, yet it still decodes to an instance with an empty list and false.
    /// </summary>
    private bool _success;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
