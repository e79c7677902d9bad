/*
 * Wraps one optional core.GuildPointTeam.data message as protobuf field 1 of a contract named
 * "data".
 */
namespace c2g.S_GuildWar_UpdatePointTeam
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Null by default; protobuf-net writes nothing for null and leaves it null when reading input
    /// without field 1.
    /// </summary>
    private core.GuildPointTeam.data _team = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildPointTeam.data team
    {
      get { return _team; }
      set { _team = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
