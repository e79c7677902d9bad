/*
 * Pairs a required result code (field 1) with an optional 64-bit fightId (field 2) in one
 * protobuf-net message.
 */
namespace c2g.S_JinBiaoSaiBeginFight
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _result;
    /// <summary>
    /// Always written, even at the enum's zero value, because IsRequired is true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A fightId of 0 is omitted and reads back as 0, so 0 cannot be told apart from an absent id;
    /// other values go out as a varint.
    /// </summary>
    private long _fightId = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fightId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fightId
    {
      get { return _fightId; }
      set { _fightId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
