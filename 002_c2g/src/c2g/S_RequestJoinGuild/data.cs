/*
 * Protobuf-net message with a required enum result at tag 1 and an optional int guildID at tag 2.
 */
namespace c2g.S_RequestJoinGuild
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// IsRequired forces this enum onto the wire even at its zero value, encoded as a varint of the
    /// underlying integer.
    /// </summary>
    private core.ProtoEnum.GuildJoinResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GuildJoinResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// A guildID of 0 is not written, and a missing field leaves it at 0, so zero and absent cannot
    /// be told apart.
    /// </summary>
    private int _guildID = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildID
    {
      get { return _guildID; }
      set { _guildID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
