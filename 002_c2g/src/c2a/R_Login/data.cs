/*
 * Carries a login result as three protobuf-net fields: a required core.ProtoEnum.LoginResult, an
 * optional int uid and an optional string sessionCode.
 */
namespace c2a.R_Login
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    private core.ProtoEnum.LoginResult _result;
    /// <summary>
    /// Required, so it is written even when result holds the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.LoginResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private int _uid = default(int);
    /// <summary>
    /// With DefaultValue 0, a uid of 0 is left off the wire and reads back as 0. Under
    /// TwosComplement, a negative uid is written as a ten-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int uid
    {
      get { return _uid; }
      set { _uid = value; }
    }
    private string _sessionCode = "";
    /// <summary>
    /// An empty sessionCode is not written, and it reads back as the empty string the field starts
    /// with.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sessionCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sessionCode
    {
      get { return _sessionCode; }
      set { _sessionCode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
