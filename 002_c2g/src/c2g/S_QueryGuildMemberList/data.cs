/*
 * Protobuf-net message carrying a single repeated field, tag 1, of core.GuildMemberInfo.data
 * entries, encoded one length-prefixed entry per element.
 */
namespace c2g.S_QueryGuildMemberList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Readonly and initialised here, so it is never null; deserializing into an instance that
    /// already holds members appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildMemberInfo.data> _members = new global::System.Collections.Generic.List<core.GuildMemberInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildMemberInfo.data> members
    {
      get { return _members; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
