/*
 * A protobuf-net contract wrapping one nested core.FriendInfo.data message, named info, as field
 * 1.
 */
namespace c2g.S_AddFriendInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The field is optional and null by default. If it is left null, no field 1 is sent and the
    /// receiver's info stays null.
    /// </summary>
    private core.FriendInfo.data _info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public core.FriendInfo.data info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
