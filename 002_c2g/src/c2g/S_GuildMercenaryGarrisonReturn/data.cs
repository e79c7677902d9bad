/*
 * Defines a protobuf-net message with a required general error result in field 1 and two optional
 * integer amounts, incomeHire and incomeGarrison, in fields 2 and 3; fields it does not know are
 * kept in the extension object.
 */
namespace c2g.S_GuildMercenaryGarrisonReturn
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"data")]
  public class data : global::ProtoBuf.IExtensible
  {
    public data() {}

    /// <summary>
    /// There is no initializer, so a new instance holds the enum's zero value until set, and
    /// IsRequired makes protobuf-net write even that zero.
    /// </summary>
    private core.ProtoEnum.GeneralErrorResult _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public core.ProtoEnum.GeneralErrorResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The default is 0 and DefaultValue says 0, so protobuf-net skips a zero amount on write; a
    /// reader then sees 0 again and cannot tell zero from absent.
    /// </summary>
    private int _incomeHire = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"incomeHire", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int incomeHire
    {
      get { return _incomeHire; }
      set { _incomeHire = value; }
    }
    private int _incomeGarrison = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"incomeGarrison", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int incomeGarrison
    {
      get { return _incomeGarrison; }
      set { _incomeGarrison = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
