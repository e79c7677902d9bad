/*
 * Protobuf-net message with an optional sId integer as field 1 and a required QualityUpResult code
 * as field 2.
 */
namespace c2g.S_CardQualityUpWithRune
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// Omitted from the output when 0, so receivers read a missing sId as 0.
    /// </summary>
    private int _sId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sId
    {
      get { return _sId; }
      set { _sId = value; }
    }
    /// <summary>
    /// Required, so it is always serialized, even when it holds the enum's zero value that a new
    /// instance starts with.
    /// </summary>
    private core.ProtoEnum.QualityUpResult _result;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.QualityUpResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
