/*
 * Protobuf message wrapping one optional guild dungeon entry as a nested message under tag 1.
 */
namespace c2g.S_UpdateGuildDungeon
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Starts as null and stays null when the field is absent from the input; a null value is not
    /// written, so callers must handle null.
    /// </summary>
    private core.GuildDungeon.data _guildDungeon = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildDungeon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildDungeon.data guildDungeon
    {
      get { return _guildDungeon; }
      set { _guildDungeon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
