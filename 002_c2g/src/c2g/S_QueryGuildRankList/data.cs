/*
 * Protobuf-net message wrapping one repeated field, tag 1, of core.GuildInfo.data entries in the
 * order they were added.
 */
namespace c2g.S_QueryGuildRankList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// This list has no setter and starts empty, so it is never null; an empty list encodes to
    /// nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildInfo.data> _guilds = new global::System.Collections.Generic.List<core.GuildInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildInfo.data> guilds
    {
      get { return _guilds; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
