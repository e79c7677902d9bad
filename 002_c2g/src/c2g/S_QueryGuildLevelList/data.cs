/*
 * Protobuf-net message whose only content is repeated field 1, a list of core.GuildLevelInfo.data
 * entries that is written in list order on serialize and appended to on deserialize.
 */
namespace c2g.S_QueryGuildLevelList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The list is readonly and has no setter, so it is never null and the deserializer fills this
    /// same instance; an empty list puts no bytes on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildLevelInfo.data> _levelList = new global::System.Collections.Generic.List<core.GuildLevelInfo.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"levelList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildLevelInfo.data> levelList
    {
      get { return _levelList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
