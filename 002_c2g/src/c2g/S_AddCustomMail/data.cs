/*
 * A protobuf-net contract carrying one nested core.MailInfo.data message, named newMail, as field
 * 1.
 */
namespace c2g.S_AddCustomMail
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Starts as null. Protobuf-net writes the mail as a length-prefixed sub-message only once it
    /// is set, so readers must handle a null newMail.
    /// </summary>
    private core.MailInfo.data _newMail = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"newMail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.MailInfo.data newMail
    {
      get { return _newMail; }
      set { _newMail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
