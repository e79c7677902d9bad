/*
 * Protobuf-net message with an optional string fbId at tag 1 and an optional int recvEnergy at tag
 * 2; it has no required members.
 */
namespace c2g.S_FacebookPlayerInfo
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// The initializer and DefaultValue agree, so the initial value is not written, and an absent
    /// tag 1 reads back as that value.
    /// </summary>
    private string _fbId = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fbId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string fbId
    {
      get { return _fbId; }
      set { _fbId = value; }
    }
    private int _recvEnergy = default(int);
    /// <summary>
    /// recvEnergy is skipped on serialize when 0 and reads back as 0 when its tag is absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recvEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recvEnergy
    {
      get { return _recvEnergy; }
      set { _recvEnergy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
