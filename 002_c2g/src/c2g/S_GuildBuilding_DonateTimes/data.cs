/*
 * Protobuf-net message containing only a repeated list of nested GuildBuildingDonateTimes messages
 * under field 1.
 */
namespace c2g.S_GuildBuilding_DonateTimes
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Each element is a length-delimited entry with tag 0x0A. An empty list makes the entire
    /// message zero bytes, and a read appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildBuildingDonateTimes.data> _times = new global::System.Collections.Generic.List<core.GuildBuildingDonateTimes.data>();
    [global::ProtoBuf.ProtoMember(1, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildBuildingDonateTimes.data> times
    {
      get { return _times; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
