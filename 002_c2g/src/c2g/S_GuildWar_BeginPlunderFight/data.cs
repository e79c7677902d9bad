/*
 * Defines a protobuf-net message with a required general error result named ret, then optional
 * fields fightId (a long), id (an int), a core.CardTeamInfo.data teamInfo and a repeated list of
 * core.TDMineInfo.tdCardInfo entries, numbered 1 to 5.
 */
namespace c2g.S_GuildWar_BeginPlunderFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required, so it is written even when it holds the enum's zero value.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// A 64-bit value sent as a two's-complement varint; 0 is the default and is omitted, so 0
    /// after decoding may mean the field never arrived.
    /// </summary>
    private long _fightId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fightId
    {
      get { return _fightId; }
      set { _fightId = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Null unless field 4 was present; the team object is written as a nested message only when
    /// set.
    /// </summary>
    private core.CardTeamInfo.data _teamInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"teamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.CardTeamInfo.data teamInfo
    {
      get { return _teamInfo; }
      set { _teamInfo = value; }
    }
    /// <summary>
    /// Setter-less list filled in place during decoding, one nested message per entry; empty rather
    /// than null when field 5 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.TDMineInfo.tdCardInfo> _cardHpList = new global::System.Collections.Generic.List<core.TDMineInfo.tdCardInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"cardHpList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.TDMineInfo.tdCardInfo> cardHpList
    {
      get { return _cardHpList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
