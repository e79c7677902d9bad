/*
 * Pairs an optional int joinGuildCoolDown (field 1) with an optional core.GuildInfo.data message
 * (field 2); neither is required, so either may be missing when read.
 */
namespace c2g.S_QueryGuildInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// 0 equals DefaultValue and is not written, so an absent field 1 and a value of 0 read back
    /// the same.
    /// </summary>
    private int _joinGuildCoolDown = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"joinGuildCoolDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int joinGuildCoolDown
    {
      get { return _joinGuildCoolDown; }
      set { _joinGuildCoolDown = value; }
    }
    /// <summary>
    /// Null by default and skipped while null, so code reading guildInfo must check it before use.
    /// </summary>
    private core.GuildInfo.data _guildInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.GuildInfo.data guildInfo
    {
      get { return _guildInfo; }
      set { _guildInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
