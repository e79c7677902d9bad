/*
 * Carries a repeated protobuf field 1 of core.GuildDungeon.data messages.
 */
namespace c2g.S_QueryGuildDungeonList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Readonly and never null; callers fill it through the getter, each element gets its own tag
    /// in the output, and deserialization adds to the list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildDungeon.data> _dungeonList = new global::System.Collections.Generic.List<core.GuildDungeon.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dungeonList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildDungeon.data> dungeonList
    {
      get { return _dungeonList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
