/*
 * Returns a required result code (field 1) and an optional core.JinBiaoSai.roomInfo (field 2)
 * through protobuf-net.
 */
namespace c2g.S_JinBiaoSaiRoomInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.GeneralErrorResult _result;
    /// <summary>
    /// IsRequired makes result appear in every serialized message, zero value included.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Null by default and skipped while null; after reading, room is null whenever field 2 was
    /// absent, so callers must check it.
    /// </summary>
    private core.JinBiaoSai.roomInfo _room = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"room", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.JinBiaoSai.roomInfo room
    {
      get { return _room; }
      set { _room = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
