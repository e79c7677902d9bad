/*
 * Defines a protobuf-net message with a required general error result named ret, a repeated field
 * 2 of core.PrizeItem.data entries, and three optional integers result, finalTeam and damage in
 * fields 3 to 5.
 */
namespace c2g.S_GuildWar_CommitFightRecord
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Required, so it is written even at the enum's zero value; the enum lives here, while the
    /// field named result in field 3 is a separate plain int.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Readonly list filled in place by decoding; it holds no entries, rather than being null, when
    /// field 2 is absent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<core.PrizeItem.data> _prize = new global::System.Collections.Generic.List<core.PrizeItem.data>();
    [global::ProtoBuf.ProtoMember(2, Name=@"prize", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<core.PrizeItem.data> prize
    {
      get { return _prize; }
    }
    /// <summary>
    /// This and the two int fields below default to 0 and are not written when 0, so a damage of 0
    /// and an omitted damage decode the same.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _finalTeam = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"finalTeam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int finalTeam
    {
      get { return _finalTeam; }
      set { _finalTeam = value; }
    }
    private int _damage = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
