/*
 * Protobuf-net message wrapping one optional nested core.GuildMemberInfo.data at tag 1.
 */
namespace c2g.S_RefreshMemberInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// When null, nothing is written and the message encodes to zero bytes; after a read, null
    /// means tag 1 was absent.
    /// </summary>
    private core.GuildMemberInfo.data _member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildMemberInfo.data member
    {
      get { return _member; }
      set { _member = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
