/*
 * Holds one repeated protobuf field, number 1, listing core.GuildStrongHold.data entries.
 */
namespace c2g.S_GuildWar_QueryStrongHoldList
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Never null, because the list is created with the object and only its contents change; each
    /// entry is written with its own field-1 tag, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildStrongHold.data> _holdList = new global::System.Collections.Generic.List<core.GuildStrongHold.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"holdList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildStrongHold.data> holdList
    {
      get { return _holdList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
