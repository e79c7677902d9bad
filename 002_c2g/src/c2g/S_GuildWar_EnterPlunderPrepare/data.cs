/*
 * Defines a protobuf-net message with six fields: a required general error result ret, an optional
 * core.PlayerRankInfo.data defender, a repeated list of core.GuildPointTeam.cardInfo teamCards, an
 * optional integer percent, a repeated list of core.GWGuildRankInfo.data entries and an optional
 * integer id.
 */
namespace c2g.S_GuildWar_EnterPlunderPrepare
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required, so always written, even at the enum's zero value.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Null unless field 2 arrives; check before reading.
    /// </summary>
    private core.PlayerRankInfo.data _defender = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.PlayerRankInfo.data defender
    {
      get { return _defender; }
      set { _defender = value; }
    }
    /// <summary>
    /// Readonly, filled in place during decoding, and empty rather than null when no field 3
    /// entries arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GuildPointTeam.cardInfo> _teamCards = new global::System.Collections.Generic.List<core.GuildPointTeam.cardInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"teamCards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GuildPointTeam.cardInfo> teamCards
    {
      get { return _teamCards; }
    }
    /// <summary>
    /// A plain int with no range check here; 0 is the default and is not written, so 0 and absent
    /// decode the same.
    /// </summary>
    private int _percent = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    /// <summary>
    /// The wire identifies this list by field number 5, so renaming the property would not change
    /// the encoding; like teamCards it is created once and decoding appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.GWGuildRankInfo.data> _signupGiulds = new global::System.Collections.Generic.List<core.GWGuildRankInfo.data>();
    [global::ProtoBuf.ProtoMember(5, Name=@"signupGiulds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.GWGuildRankInfo.data> signupGiulds
    {
      get { return _signupGiulds; }
    }
    /// <summary>
    /// Defaults to 0 and is omitted from the wire when 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
