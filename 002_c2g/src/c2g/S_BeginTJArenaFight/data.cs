/*
 * A protobuf-net contract with a required result ret as field 1 and two optional 64-bit values,
 * fightId and defenderCid, as fields 2 and 3.
 */
namespace c2g.S_BeginTJArenaFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Because the field is required, ret is always emitted, even at the enum's zero value, and it
    /// is encoded as an integer varint.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _ret;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// A fightId of 0 is skipped on write. Any nonzero long is written as a varint.
    /// </summary>
    private long _fightId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fightId
    {
      get { return _fightId; }
      set { _fightId = value; }
    }
    /// <summary>
    /// This field follows the same rule as fightId: defenderCid is sent under tag 3 only when it is
    /// nonzero, and a negative value costs ten bytes.
    /// </summary>
    private long _defenderCid = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"defenderCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long defenderCid
    {
      get { return _defenderCid; }
      set { _defenderCid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
