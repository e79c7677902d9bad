/*
 * Protobuf-net message holding a required result code (field 1) and a repeated list of friend
 * strings (field 2). The list instance is created once and filled in place, never replaced.
 */
namespace c2g.S_FacebookTaskSendEnergy
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Each string is written as its own length-delimited field 2 entry with tag byte 0x12. An
    /// empty list writes nothing, and a read appends to any items already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _friends = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"friends", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> friends
    {
      get { return _friends; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
